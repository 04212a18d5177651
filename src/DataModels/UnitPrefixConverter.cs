using System;
using System.Globalization;

namespace Agilent.BELDEREX.DataModels
{
	/// <summary>
	/// Reads and writes numbers with an SI prefix letter: "1.5m", "1.5 m" and "0.0015" are the same
	/// number. Micro is written "u"; "µ" is read as well.
	/// </summary>
	public static class UnitPrefixConverter
	{
		private const string Symbols = "yzafpnum kMGTPEZY";

		/// <summary>
		/// The prefix named by the last character of the text, None when it names none.
		/// </summary>
		public static UnitPrefix SearchUnitPrefix(string text)
		{
			if (string.IsNullOrEmpty(text))
			{
				return UnitPrefix.None;
			}

			char last = text[text.Length - 1];
			if (last == '\u00B5')
			{
				return UnitPrefix.Micro;
			}
			int index = (last == ' ') ? -1 : Symbols.IndexOf(last);
			return (index < 0) ? UnitPrefix.None : (UnitPrefix)((index - 8) * 3);
		}

		/// <summary>
		/// A number in the invariant culture with an optional prefix letter after it. Anything
		/// else throws FormatException.
		/// </summary>
		public static double ConvertToDouble(string text)
		{
			string trimmed = text.Trim();
			double result;

			if (Double.TryParse(trimmed, NumberStyles.Float, CultureInfo.InvariantCulture, out result))
			{
				return result;
			}

			UnitPrefix prefix = SearchUnitPrefix(trimmed);
			if (prefix == UnitPrefix.None)
			{
				// Parse again to throw its FormatException, or OverflowException where the
				// runtime throws one.
				return Double.Parse(trimmed, NumberStyles.Float, CultureInfo.InvariantCulture);
			}

			string number = trimmed.Substring(0, trimmed.Length - 1).TrimEnd();
			double mantissa = Double.Parse(number, NumberStyles.Float, CultureInfo.InvariantCulture);
			int exponent = (int)prefix;
			// Dividing by an exact power of ten gives the nearest double, so "1.5m" equals 0.0015.
			return (exponent < 0) ? mantissa / DecimalConverter.PowerOfTen(-exponent) : mantissa * DecimalConverter.PowerOfTen(exponent);
		}

		/// <summary>
		/// Engineering notation: the value rounded to its resolution and significant digits (15 at
		/// most), a mantissa in [1, 1000), a space and the prefix letter, e.g. "1.5 m" or "1 "
		/// with no prefix. ConvertToDouble reads it back.
		/// </summary>
		public static string ConvertToString(IQualifiedDouble qd)
		{
			double value = qd.Value;
			if (Double.IsInfinity(value) || Double.IsNaN(value))
			{
				return value.ToString(CultureInfo.InvariantCulture) + " ";
			}

			if (qd.Resolution > 0.0)
			{
				value = Math.Round(value / qd.Resolution, MidpointRounding.AwayFromZero) * qd.Resolution;
			}
			int digits = Math.Min(qd.SignificantDigits, 15);
			value = DecimalConverter.Round(value, digits);

			int exponent = 0;
			if (value != 0.0)
			{
				exponent = (int)Math.Floor(DecimalConverter.CalcExponent(value) / 3.0) * 3;
				exponent = Math.Max((int)UnitPrefix.Yocto, Math.Min((int)UnitPrefix.Yotta, exponent));
			}

			double mantissa = (exponent < 0) ? value * DecimalConverter.PowerOfTen(-exponent) : value / DecimalConverter.PowerOfTen(exponent);
			mantissa = DecimalConverter.Round(mantissa, digits);
			string symbol = (exponent == 0) ? string.Empty : Symbols[exponent / 3 + 8].ToString();

			return mantissa.ToString(CultureInfo.InvariantCulture) + " " + symbol;
		}
	}
}
