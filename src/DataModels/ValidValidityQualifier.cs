namespace Agilent.BELDEREX.DataModels
{
	/// <summary>
	/// Accepts every value.
	/// </summary>
	public class ValidValidityQualifier : IValidityQualifier
	{
		public bool IsValid(double value)
		{
			return true;
		}
	}
}
