namespace Agilent.BELDEREX.DataModels
{
	/// <summary>
	/// A range whose bounds are never null: () starts both at an empty QualifiedDouble (0).
	/// </summary>
	public class QualifiedDoubleRange : IQualifiedDoubleRange
	{
		private IQualifiedDouble minValue = new QualifiedDouble();
		private IQualifiedDouble maxValue = new QualifiedDouble();

		public QualifiedDoubleRange()
		{
		}

		public IQualifiedDouble MinValue
		{
			get { return this.minValue; }
			set { this.minValue = (value != null) ? value : new QualifiedDouble(); }
		}

		public IQualifiedDouble MaxValue
		{
			get { return this.maxValue; }
			set { this.maxValue = (value != null) ? value : new QualifiedDouble(); }
		}
	}
}
