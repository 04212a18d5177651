namespace Agilent.BELDEREX.DataModels
{
	/// <summary>
	/// An ordered list of descriptors, looked up by name. ToString gives the names joined by ", ".
	/// </summary>
	public interface IDescriptorSet
	{
		int Count { get; }
		IDescriptor this[int index] { get; }
		int IndexOf(IDescriptor descriptor);
		bool Contains(IDescriptor descriptor);
		IDescriptor[] ToArray();
	}
}
