namespace Agilent.BELDEREX.DataModels
{
	/// <summary>
	/// A descriptor is its name: ToString gives it, and two descriptors, or a descriptor and any
	/// IDescriptor, are equal when the names are.
	/// </summary>
	public class Descriptor : IDescriptor
	{
		private string name;

		public Descriptor() : this(string.Empty)
		{
		}

		public Descriptor(string name)
		{
			this.name = (name != null) ? name : string.Empty;
		}

		public string Name
		{
			get { return this.name; }
		}

		public override bool Equals(object obj)
		{
			IDescriptor other = obj as IDescriptor;
			return (other != null) && (other.Name == this.name);
		}

		public override int GetHashCode()
		{
			return this.name.GetHashCode();
		}

		public override string ToString()
		{
			return this.name;
		}
	}
}
