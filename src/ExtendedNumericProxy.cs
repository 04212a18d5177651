/*
 * Extends the numeric proxy so that stepping up and stepping down can each be supplied as a
 * delegate; Increment and Decrement forward to whichever delegate is held, and the constructors
 * fall back to the inherited stepping logic when none is given.
 */
using System.Collections;	// C#からVB.NETのライブラリを使用するには必要

using Agilent.BELDEREX.DataModels;

namespace Agilent.BELDEREX.GuiModels
{
	public class ExtendedNumericProxy : NumericProxy
	{	// 増減ボタンの押されたボタンに合わせて，加算の仕方を別にする
		public delegate IQualifiedDouble IncrementMethod(uint step);
		public delegate IQualifiedDouble DecrementMethod(uint step);

		IncrementMethod incrementing;
		DecrementMethod decrementing;

		public ExtendedNumericProxy() : base()
		{
			// A delegate built from base.Increment calls the NumericProxy implementation
			// non-virtually, so the override below cannot loop back into itself.
			this.incrementing = new IncrementMethod(base.Increment);
			this.decrementing = new DecrementMethod(base.Decrement);
		}
		public ExtendedNumericProxy(
			SetValueMethod setValue,
			GetValueMethod getValue,
			IncrementMethod incrementing,
			DecrementMethod decrementing,
			SetScriptMethod setScript,
			GetScriptMethod getScript,
			EnumeratingMethod enumerating,
			GettingUnitMethod gettingUnit) : base(setValue, getValue, setScript, getScript, enumerating, gettingUnit)
		{
			// A null delegate selects the inherited stepping, so a caller may replace only one
			// direction.
			if (incrementing != null)
			{
				this.incrementing = incrementing;
			}
			else
			{
				this.incrementing = new IncrementMethod(base.Increment);
			}
			if (decrementing != null)
			{
				this.decrementing = decrementing;
			}
			else
			{
				this.decrementing = new DecrementMethod(base.Decrement);
			}
		}

		public override IQualifiedDouble Increment(uint step)
		{
			return this.incrementing(step);
		}

		public override IQualifiedDouble Decrement(uint step)
		{
			return this.decrementing(step);
		}
	}
}
