using System;
using System.Globalization;
using System.Text;

namespace Agilent.BELDEREX.DataModels
{
	/// <summary>
	/// Tab-separated text of a table held by column: each line is a row and each field a column.
	/// </summary>
	public static class TsvConverter
	{
		/// <summary>
		/// Rows joined by CR LF, cells by tabs, numbers in the invariant culture that read back
		/// exactly.
		/// </summary>
		public static string ToString(double[][] data)
		{
			StringBuilder text = new StringBuilder();
			int depth = (data.Length == 0) ? 0 : data[0].Length;
			for (int row = 0; row < depth; row++)
			{
				if (row > 0)
				{
					text.Append("\r\n");
				}
				for (int column = 0; column < data.Length; column++)
				{
					if (column > 0)
					{
						text.Append('\t');
					}
					text.Append(data[column][row].ToString("R", CultureInfo.InvariantCulture));
				}
			}
			return text.ToString();
		}

		/// <summary>
		/// The table of the text, by column. Throws FormatException for text that is not a
		/// rectangle of numbers.
		/// </summary>
		public static double[][] ToDoubleArray(string text)
		{
			return ToDoubleArray(text, '\t');
		}

		/// <summary>
		/// Lines may end in CR LF, LF or CR; empty lines at the end are ignored.
		/// </summary>
		internal static double[][] ToDoubleArray(string text, char separator)
		{
			string[] lines = text.Replace("\r\n", "\n").Replace('\r', '\n').TrimEnd('\n').Split('\n');
			if (lines.Length == 1 && lines[0].Trim().Length == 0)
			{
				throw new FormatException("No data.");
			}

			double[][] data = null;
			for (int row = 0; row < lines.Length; row++)
			{
				string[] fields = lines[row].Split(separator);
				if (data == null)
				{
					data = new double[fields.Length][];
					for (int column = 0; column < fields.Length; column++)
					{
						data[column] = new double[lines.Length];
					}
				}
				else if (fields.Length != data.Length)
				{
					throw new FormatException("Rows of different lengths.");
				}

				for (int column = 0; column < fields.Length; column++)
				{
					data[column][row] = Double.Parse(fields[column].Trim(), NumberStyles.Float, CultureInfo.InvariantCulture);
				}
			}
			return data;
		}
	}
}
