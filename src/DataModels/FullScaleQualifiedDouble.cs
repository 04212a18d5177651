namespace Agilent.BELDEREX.DataModels
{
	/// <summary>
	/// A value as the user typed it, with no resolution and unlimited digits. NumericProxy steps
	/// such a value through the 1-2-5 decades.
	/// </summary>
	public class FullScaleQualifiedDouble : QualifiedDouble
	{
		public FullScaleQualifiedDouble(double value)
			: base(value, int.MaxValue, 0.0, new ValidValidityQualifier())
		{
		}
	}
}
