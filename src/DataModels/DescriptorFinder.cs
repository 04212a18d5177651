namespace Agilent.BELDEREX.DataModels
{
	/// <summary>
	/// Finds a candidate by its name.
	/// </summary>
	public static class DescriptorFinder
	{
		/// <summary>
		/// The first candidate whose name equals the text, or null.
		/// </summary>
		public static IDescriptor Find(string text, IDescriptorSet candidates)
		{
			int index = candidates.IndexOf(new Descriptor(text));
			return (index < 0) ? null : candidates[index];
		}
	}
}
