namespace Agilent.BELDEREX.DataModels
{
	/// <summary>
	/// A physical unit; ToString gives its symbol. None has no symbol, the unit string of a field
	/// that shows a plain number.
	/// </summary>
	public sealed class PhysicalUnit
	{
		public static readonly PhysicalUnit None = new PhysicalUnit(string.Empty);

		private readonly string symbol;

		private PhysicalUnit(string symbol)
		{
			this.symbol = symbol;
		}

		public override string ToString()
		{
			return this.symbol;
		}
	}
}
