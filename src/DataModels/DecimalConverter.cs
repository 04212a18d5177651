using System;
using System.Globalization;

namespace Agilent.BELDEREX.DataModels
{
	/// <summary>
	/// Decimal helpers for doubles.
	/// </summary>
	public static class DecimalConverter
	{
		/// <summary>
		/// The decimal exponent of the magnitude, floor(log10(|value|)), exact at powers of ten:
		/// 1000 gives 3, 999.9 gives 2, 0.001 gives -3. Zero, infinity and NaN give 0.
		/// </summary>
		public static int CalcExponent(double value)
		{
			double magnitude = Math.Abs(value);
			if (magnitude == 0.0 || Double.IsInfinity(magnitude) || Double.IsNaN(magnitude))
			{
				return 0;
			}

			// Log10 may miss by one next to a power of ten, so the result is checked against the
			// nearest doubles of the two powers around it.
			int exponent = (int)Math.Floor(Math.Log10(magnitude));
			if (PowerOfTen(exponent) > magnitude)
			{
				exponent--;
			}
			else if (PowerOfTen(exponent + 1) <= magnitude)
			{
				exponent++;
			}
			return exponent;
		}

		/// <summary>
		/// Rounds to the given number of significant digits, halves away from zero: 1234 with 3
		/// gives 1230. 16 digits or more, zero, infinity and NaN come back unchanged.
		/// </summary>
		public static double Round(double value, int significantDigits)
		{
			if (significantDigits >= 16 || value == 0.0 || Double.IsInfinity(value) || Double.IsNaN(value))
			{
				return value;
			}

			int digits = Math.Max(significantDigits, 1);
			// Formatting with an exponent rounds in decimal, so no binary error is added.
			string text = value.ToString("E" + (digits - 1).ToString(CultureInfo.InvariantCulture), CultureInfo.InvariantCulture);
			return Double.Parse(text, CultureInfo.InvariantCulture);
		}

		/// <summary>
		/// The double nearest to 10^exponent.
		/// </summary>
		internal static double PowerOfTen(int exponent)
		{
			return Double.Parse("1E" + exponent.ToString(CultureInfo.InvariantCulture), CultureInfo.InvariantCulture);
		}
	}
}
