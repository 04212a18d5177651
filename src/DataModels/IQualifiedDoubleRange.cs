namespace Agilent.BELDEREX.DataModels
{
	/// <summary>
	/// The smallest and largest value allowed.
	/// </summary>
	public interface IQualifiedDoubleRange
	{
		IQualifiedDouble MinValue { get; }
		IQualifiedDouble MaxValue { get; }
	}
}
