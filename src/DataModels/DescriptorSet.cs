using System.Collections.Generic;

namespace Agilent.BELDEREX.DataModels
{
	/// <summary>
	/// Descriptors in the order they were added. IndexOf and Contains compare names, so a
	/// descriptor of another instance or type finds its namesake.
	/// </summary>
	public class DescriptorSet : IDescriptorSet
	{
		private List<IDescriptor> items = new List<IDescriptor>();

		public DescriptorSet()
		{
		}

		public void Add(IDescriptor descriptor)
		{
			this.items.Add(descriptor);
		}

		public int Count
		{
			get { return this.items.Count; }
		}

		public IDescriptor this[int index]
		{
			get { return this.items[index]; }
		}

		public int IndexOf(IDescriptor descriptor)
		{
			if (descriptor != null)
			{
				for (int i = 0; i < this.items.Count; i++)
				{
					if (this.items[i] != null && this.items[i].Name == descriptor.Name)
					{
						return i;
					}
				}
			}
			return -1;
		}

		public bool Contains(IDescriptor descriptor)
		{
			return IndexOf(descriptor) >= 0;
		}

		public IDescriptor[] ToArray()
		{
			return this.items.ToArray();
		}

		public override string ToString()
		{
			string[] names = new string[this.items.Count];
			for (int i = 0; i < names.Length; i++)
			{
				names[i] = this.items[i].Name;
			}
			return string.Join(", ", names);
		}
	}
}
