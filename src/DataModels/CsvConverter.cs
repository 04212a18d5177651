namespace Agilent.BELDEREX.DataModels
{
	/// <summary>
	/// Comma-separated text of a table held by column: each line is a row and each field a column.
	/// </summary>
	public static class CsvConverter
	{
		/// <summary>
		/// The table of the text, by column. Throws FormatException for text that is not a
		/// rectangle of numbers.
		/// </summary>
		public static double[][] ToDoubleArray(string text)
		{
			return TsvConverter.ToDoubleArray(text, ',');
		}
	}
}
