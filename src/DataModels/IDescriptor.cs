namespace Agilent.BELDEREX.DataModels
{
	/// <summary>
	/// A named item; fields show the name.
	/// </summary>
	public interface IDescriptor
	{
		string Name { get; }
	}
}
