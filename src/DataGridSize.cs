namespace Agilent.BELDEREX.GuiModels
{
	/// <summary>
	/// Represents two values that indicate the size of a <c>DataGrid</c>.
	/// </summary>
	public class DataGridSize
	{
		private int rowSize;
		private int columnSize;

		/// <overloads>Initializes a new instance of the <c>DataGridSize</c> class.</overloads>
		/// <summary>
		/// Initializes a new instance of the <c>DataGridSize</c> class with default values.
		/// </summary>
		public DataGridSize() : this(1, 1) {}

		/// <summary>
		/// Initializes a new instance of the <c>DataGridSize</c> class with the specified values.
		/// </summary>
		public DataGridSize(int rowSize, int columnSize)
		{
			this.rowSize = Clip(rowSize);
			this.columnSize = Clip(columnSize);
		}

		/// <summary>
		/// Gets or sets the row size of a <c>DataGrid</c>.
		/// </summary>
		public int Row
		{
			get { return this.rowSize; }
			set { this.rowSize = Clip(value); }
		}

		/// <summary>
		/// Gets or sets the column size of a <c>DataGrid</c>.
		/// </summary>
		public int Column
		{
			get { return this.columnSize; }
			set { this.columnSize = Clip(value); }
		}

		/// <summary>
		/// Zero and negative values become 1, so a size is never below 1 by 1. For example, new
		/// DataGridSize(0, -5) gives Row 1 and Column 1.
		/// </summary>
		private static int Clip(int value)
		{
			return (value >= 1) ? value : 1;
		}
	}
}
