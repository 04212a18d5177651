/*
 * Stands between a numeric field and its data by holding one delegate for each operation: setting
 * and getting the value, setting and getting its text, listing candidate values and reading the
 * unit. The parameterless constructor installs no-op defaults; the other one replaces any default
 * for which a delegate is given. Increment and Decrement read the current value, compute the next
 * one with a replaceable stepper and write it back through the setter, then return whatever the
 * getter reports afterwards.
 */
using System;
using System.Collections;	// C#からVB.NETのライブラリを使用するには必要

using Agilent.BELDEREX.DataModels;

namespace Agilent.BELDEREX.GuiModels
{
	public class NumericProxy : ProxyBase, INumericProxy, INumericProxyManip
	{
		public delegate void SetValueMethod(IQualifiedDouble value);
		public delegate IQualifiedDouble GetValueMethod();
		public delegate void SetScriptMethod(string text);
		public delegate string GetScriptMethod();
		public delegate IQualifiedDouble[] EnumeratingMethod();
		public delegate string GettingUnitMethod();

		SetValueMethod setValue;
		GetValueMethod getValue;
		SetScriptMethod setScript;
		GetScriptMethod getScript;
		EnumeratingMethod enumerating;
		GettingUnitMethod gettingUnit;

		INumericValueStepper stepper;

		public INumericValueStepper Stepper
		{
			get { return this.stepper; }
			// A null assignment restores the default stepper, so the field never holds null.
			set { this.stepper = (value != null) ? value : new DefaultNumericValueStepper(); }
		}

		public NumericProxy()
		{	// 空のプロキシになる
			this.setValue = new SetValueMethod(DefaultSetValue);
			this.getValue = new GetValueMethod(DefaultGetValue);
			this.setScript = new SetScriptMethod(DefaultSetScript);
			this.getScript = new GetScriptMethod(DefaultGetScript);
			this.enumerating = new EnumeratingMethod(DefaultGetCandidates);
			this.gettingUnit = new GettingUnitMethod(DefaultGetUnit);
			this.stepper = new DefaultNumericValueStepper();
		}
		public NumericProxy(
			SetValueMethod setValue,
			GetValueMethod getValue,
			SetScriptMethod setScript,
			GetScriptMethod getScript,
			EnumeratingMethod enumerating,
			GettingUnitMethod gettingUnit
			) : this()
		{
			if (setValue != null)
			{	// 値文字列確定時
				this.setValue = setValue;
			}
			if (getValue != null)
			{	// 値文字列設定時
				this.getValue = getValue;
			}
			// Without a text setter, text is accepted only when it equals the ToString of one of
			// the candidates.
			this.setScript = (setScript != null) ? setScript : new SetScriptMethod(SubstituteSetScript);
			if (getScript != null)
			{	// 値文字列設定時
				this.getScript = getScript;
			}
			if (enumerating != null)
			{	// 候補列挙時
				this.enumerating = enumerating;
			}
			if (gettingUnit != null)
			{	// 単位取得時
				this.gettingUnit = gettingUnit;
			}

			this.stepper = new DefaultNumericValueStepper();
		}

		#region INumericProxy メンバ
		public void SetValue(IQualifiedDouble value)
		{
			this.setValue(value);
		}

		public IQualifiedDouble GetValue()
		{
			IQualifiedDouble value = this.getValue();
			// A null from the getter delegate becomes a new QualifiedDouble, so Increment and
			// Decrement can read Resolution without a null check.
			return (value != null) ? value : new QualifiedDouble();
		}

		public virtual IQualifiedDouble Increment(uint step)
		{	// IncrementMethodで置き換え可能
			bool substitute = false;
			IQualifiedDouble value = this.GetValue();
			// Zero resolution together with int.MaxValue significant digits selects the full-scale
			// stepper; any other value goes through the regular stepper, which can report a
			// fallback through substitute.
			if ((value.Resolution == 0) && (value.SignificantDigits == int.MaxValue))
			{	// FullScaleModeのとき
				this.setValue(this.stepper.FullScaleStepper.Increment(value, step));
			}
			else
			{
				try
				{
					this.setValue(this.stepper.Stepper.Increment(value, step, out substitute));
				}
				catch (Nls.NlsException nlsEx)
				{
					// When an NlsException is caught after substitute was set true and the value
					// has a resolution, the value is instead stepped by resolution times step and
					// marked valid. Example: 1.5 with resolution 0.1 and step 3 becomes 1.8.
					// Otherwise the exception is rethrown.
					if (substitute && value.Resolution != 0)
					{
						IQualifiedDouble substituted = new QualifiedDouble(value.Value, value.SignificantDigits, value.Resolution, new ValidValidityQualifier());
						substituted.Value = substituted.Value + (substituted.Resolution * step);
						this.setValue(substituted);
					}
					else
					{
						throw nlsEx;
					}
				}
			}

			// The result is re-read through the getter, so it shows what the setter stored rather
			// than what the stepper computed.
			return this.GetValue();
		}

		public virtual IQualifiedDouble Decrement(uint step)
		{	// DecrementMethodで置き換え可能
			bool substitute = false;
			IQualifiedDouble value = this.GetValue();
			if ((value.Resolution == 0) && (value.SignificantDigits == int.MaxValue))
			{	// FullScaleModeのとき
				this.setValue(this.stepper.FullScaleStepper.Decrement(value, step));
			}
			else
			{
				try
				{
					this.setValue(this.stepper.Stepper.Decrement(value, step, out substitute));
				}
				catch (Nls.NlsException nlsEx)
				{
					if (substitute && value.Resolution != 0)
					{
						IQualifiedDouble substituted = new QualifiedDouble(value.Value, value.SignificantDigits, value.Resolution, new ValidValidityQualifier());
						substituted.Value = substituted.Value - (substituted.Resolution * step);
						this.setValue(substituted);
					}
					else
					{
						throw nlsEx;
					}
				}
			}

			return this.GetValue();
		}

		public void SetScript(string text)
		{
			this.setScript(text);
		}

		public string GetScript()
		{
			// No substitution happens here, so the default getter's null reaches the caller.
			return this.getScript();
		}

		public IQualifiedDouble[] GetCandidates()
		{
			IQualifiedDouble[] candidates = this.enumerating();
			// A null list becomes an empty array, so SubstituteSetScript can iterate it without a
			// null check.
			return (candidates != null) ? candidates : (new QualifiedDouble[] {});
		}

		public string GetUnit()
		{
			string unit = this.gettingUnit();
			return (unit != null) ? unit : string.Empty;
		}
		#endregion

		#region INumericProxyManip メンバ
		void INumericProxyManip.AssertValueChange()
		{	// 値文字列に更新
			onValueChanged(this, EventArgs.Empty);
		}

		void INumericProxyManip.AssertCandidatesChange()
		{	// 値候補に更新
			onCandidatesChanged(this, EventArgs.Empty);
		}
		#endregion

		#region デリゲートへのフォールバックなメソッド
		private void DefaultSetValue(IQualifiedDouble value) { }
		private IQualifiedDouble DefaultGetValue() { return new QualifiedDouble(); }
		private void DefaultSetScript(string value) { }
		/// <summary>
		/// The first candidate whose text matches exactly is set; with no match, including an empty
		/// candidate list, NotNumericInputException is thrown.
		/// </summary>
		private void SubstituteSetScript(string script)
		{
			foreach (IQualifiedDouble value in this.GetCandidates())
			{
				if (script == value.ToString())
				{
					this.setValue(value);
					return;
				}
			}

			throw new NotNumericInputException();
		}
		private string DefaultGetScript() { return null; }
		private IQualifiedDouble[] DefaultGetCandidates() { return new QualifiedDouble[] {}; }
		private string DefaultGetUnit() { return string.Empty; }
		#endregion
	}
}
