using System;

namespace Agilent.BELDEREX.DataModels
{
	/// <summary>
	/// A whole-number count: a value set is rounded to the nearest integer (halves away from
	/// zero), and it steps by 1 at least.
	/// </summary>
	public class IntegralQualifiedDouble : QualifiedDouble
	{
		public IntegralQualifiedDouble()
			: base(0.0, DefaultSignificantDigits, 1.0, new ValidValidityQualifier())
		{
		}

		public override double Value
		{
			get { return base.Value; }
			set { base.Value = Math.Round(value, MidpointRounding.AwayFromZero); }
		}
	}
}
