using System;

namespace Agilent.BELDEREX.DataModels
{
	/// <summary>
	/// A table of doubles stored by column, with the qualification its values share. Length is
	/// the number of columns and Depth the number of rows; table[column][row] is a cell.
	/// </summary>
	public class QualifiedDoubleTable
	{
		private double[][] data;
		private IQualifiedDouble qualification;

		/// <summary>
		/// The columns are copied; all must have the same depth.
		/// </summary>
		public QualifiedDoubleTable(double[][] data, IQualifiedDouble qualification)
		{
			if (data == null)
			{
				throw new ArgumentNullException("data");
			}
			this.data = new double[data.Length][];
			for (int i = 0; i < data.Length; i++)
			{
				this.data[i] = (double[])data[i].Clone();
			}
			this.qualification = qualification;
		}

		/// <summary>
		/// A single column: one row per element.
		/// </summary>
		public QualifiedDoubleTable(double[] data, IQualifiedDouble qualification)
			: this(new double[][] { data }, qualification)
		{
		}

		/// <summary>
		/// The column itself: writing to it writes to the table.
		/// </summary>
		public double[] this[int column]
		{
			get { return this.data[column]; }
		}

		public int Length
		{
			get { return this.data.Length; }
		}

		public int Depth
		{
			get { return (this.data.Length == 0) ? 0 : this.data[0].Length; }
		}

		public IQualifiedDouble Qualification
		{
			get { return this.qualification; }
		}

		public void Resize(int length, int depth)
		{
			Resize(length, depth, 0.0);
		}

		/// <summary>
		/// Keeps the cells inside the new size and fills the new ones with pad.
		/// </summary>
		public void Resize(int length, int depth, double pad)
		{
			double[][] resized = new double[length][];
			for (int column = 0; column < length; column++)
			{
				resized[column] = new double[depth];
				int kept = (column < this.data.Length) ? Math.Min(depth, this.data[column].Length) : 0;
				if (kept > 0)
				{
					Array.Copy(this.data[column], resized[column], kept);
				}
				for (int row = kept; row < depth; row++)
				{
					resized[column][row] = pad;
				}
			}
			this.data = resized;
		}

		/// <summary>
		/// Removes count rows from the 0-based row index on.
		/// </summary>
		public void RemoveRangeDepthwise(int index, int count)
		{
			CheckRange(index, count, Depth);
			for (int column = 0; column < this.data.Length; column++)
			{
				this.data[column] = RemoveRange(this.data[column], index, count);
			}
		}

		/// <summary>
		/// Removes count columns from the 0-based column index on.
		/// </summary>
		public void RemoveRangeLengthwise(int index, int count)
		{
			CheckRange(index, count, Length);
			this.data = RemoveRange(this.data, index, count);
		}

		private static void CheckRange(int index, int count, int size)
		{
			if (index < 0 || count < 0 || index + count > size)
			{
				throw new ArgumentOutOfRangeException("index");
			}
		}

		private static T[] RemoveRange<T>(T[] source, int index, int count)
		{
			T[] result = new T[source.Length - count];
			Array.Copy(source, 0, result, 0, index);
			Array.Copy(source, index + count, result, index, source.Length - index - count);
			return result;
		}
	}
}
