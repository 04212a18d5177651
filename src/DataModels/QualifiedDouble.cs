using System;
using System.Globalization;

namespace Agilent.BELDEREX.DataModels
{
	/// <summary>
	/// A value with its significant digits, resolution and validity qualifier. Clone gives an
	/// independent copy of the same type.
	/// </summary>
	public class QualifiedDouble : IQualifiedDouble
	{
		/// <summary>
		/// A double holds no more than 16 significant digits.
		/// </summary>
		public const int DefaultSignificantDigits = 16;

		private double value;
		private int significantDigits;
		private double resolution;
		private IValidityQualifier qualifier;

		public QualifiedDouble() : this(0.0)
		{
		}

		public QualifiedDouble(double value)
			: this(value, DefaultSignificantDigits, 0.0, new ValidValidityQualifier())
		{
		}

		public QualifiedDouble(double value, int significantDigits, double resolution, IValidityQualifier qualifier)
		{
			if (qualifier == null)
			{
				throw new ArgumentNullException("qualifier");
			}
			this.significantDigits = significantDigits;
			this.resolution = resolution;
			this.qualifier = qualifier;
			this.Value = value;
		}

		/// <summary>
		/// A value the qualifier rejects throws InvalidValueException and is not stored.
		/// </summary>
		public virtual double Value
		{
			get { return this.value; }
			set
			{
				if (!this.qualifier.IsValid(value))
				{
					throw new InvalidValueException();
				}
				this.value = value;
			}
		}

		public double Resolution
		{
			get { return this.resolution; }
		}

		public int SignificantDigits
		{
			get { return this.significantDigits; }
		}

		public object Clone()
		{
			return MemberwiseClone();
		}

		public override string ToString()
		{
			return this.value.ToString(CultureInfo.InvariantCulture);
		}
	}
}
