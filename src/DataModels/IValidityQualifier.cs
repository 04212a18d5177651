namespace Agilent.BELDEREX.DataModels
{
	/// <summary>
	/// Decides which values a QualifiedDouble may hold.
	/// </summary>
	public interface IValidityQualifier
	{
		bool IsValid(double value);
	}
}
