using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace Agilent.BELDEREX.GuiModels
{
	/// <summary>
	/// Represents a <c>DataGridColumn</c> which plays a role of numeric text fields.
	/// </summary>
	public class DataGridNumericTextFieldColumn : DataGridTextBoxColumn
	{
		/// <summary>
		/// Represents a method to get the creator column, or null.
		/// </summary>
		/// <returns>The creator column, or null.</returns>
		public delegate DataColumn GetCreativeColumn();

		/// <summary>
		/// Represents a method to get the creator row, or null.
		/// </summary>
		/// <returns>The creator row, or null.</returns>
		public delegate DataRow GetCreativeRow();

		private TextBoxNumericField textField;
		private GetCreativeColumn creativeColumn;
		private GetCreativeRow creativeRow;
		private bool selected;

		/// <overloads>Initialized a new instance of the <c>DataGridNumericTextFieldColumn</c> class.</overloads>
		/// <summary>
		/// Initialized a new instance of the <c>DataGridNumericTextFieldColumn</c> class with the specified parameters.
		/// </summary>
		/// <param name="textField">The shared <c>TextBoxNumericField</c> that edits the cells of this column.</param>
		/// <param name="creativeColumn">The method which returns the creator column.</param>
		/// <param name="creativeRow">The method which returns the creator row.</param>
		public DataGridNumericTextFieldColumn(TextBoxNumericField textField, GetCreativeColumn creativeColumn, GetCreativeRow creativeRow)
		{
			AssertNotNull(textField);
			AssertNotNull(creativeColumn);
			AssertNotNull(creativeRow);

			// The grid's own text box is disabled because editing goes through the shared numeric
			// field placed over the cell.
			TextBox.Enabled = false;
			this.textField = textField;
			this.creativeColumn = creativeColumn;
			this.creativeRow = creativeRow;
			this.selected = false;
		}

		public INumericTextFieldCoordinator FieldCoordinator
		{
			get { return textField.Coordinator; }
		}

		/// <summary>
		/// Switches the column into or from the selected mode.
		/// </summary>
		public bool Select
		{
			get { return this.selected; }
			set 
			{
				if (this.selected != value)
				{
					this.selected = value;
					// Repaints only on an actual change, so setting the same value again does not
					// invalidate the column.
					this.Invalidate();
				}
			}
		}

		protected override void Edit(System.Windows.Forms.CurrencyManager source, int rowNum, System.Drawing.Rectangle bounds, bool readOnly, string instantText, bool cellIsVisible)
		{
			this.BeginUpdate();
			try
			{
				// The grid's text box is hidden and the shared numeric field is moved onto the
				// cell bounds, focused and highlighted. The base Edit is not called.
				TextBox.Visible = false;
				textField.Bounds = bounds;
				textField.Location = new Point(bounds.X, bounds.Y);
				textField.Focus();
				textField.Highlight();
			}
			finally
			{
				this.EndUpdate();
			}
		}

		protected override void Paint(System.Drawing.Graphics g, System.Drawing.Rectangle bounds, System.Windows.Forms.CurrencyManager source, int rowNum, System.Drawing.Brush backBrush, System.Drawing.Brush foreBrush, bool alignToRight)
		{
			this.BeginUpdate();
			try 
			{
				// Cells in the creative row or the creative column are filled with the control
				// color and show no text. All other cells use the grid's painting with
				// selection-aware brushes.
				if (IsCreativeRow(source, rowNum))
				{
					PaintFields(g, bounds);
				} 
				else if (IsCreativeColumn())
				{
					PaintFields(g, bounds);
				}
				else
				{
					Brush back = SelectBackBrush(backBrush, rowNum);
					Brush fore = SelectForeBrush(foreBrush);
					base.Paint(g, bounds, source, rowNum, back, fore, alignToRight);
					// The brushes made for the selection or the current cell are disposed, not the grid's.
					if (back != backBrush)
					{
						back.Dispose();
					}
					if (fore != foreBrush)
					{
						fore.Dispose();
					}
				}
			} 
			finally
			{
				this.EndUpdate();
			}
		}

		private void PaintFields(System.Drawing.Graphics g, System.Drawing.Rectangle bounds)
		{
			g.FillRectangle(SystemBrushes.Control, bounds.X, bounds.Y, bounds.Width, bounds.Height);
		}

		/// <summary>
		/// The current cell of this column is always ControlDark, whether or not the column is
		/// selected. Other cells use the grid's selection color only while the column is selected.
		/// </summary>
		private Brush SelectBackBrush(Brush backBrush, int rowNum)
		{
			if (this.selected)
			{
				return new SolidBrush(IsCurrent(rowNum) ? SystemColors.ControlDark : DataGridTableStyle.DataGrid.SelectionBackColor);
			}
			else if (IsCurrent(rowNum))
			{
				return new SolidBrush(SystemColors.ControlDark);
			}
			return backBrush;
		}

		private Brush SelectForeBrush(Brush foreBrush)
		{
			return this.selected? new SolidBrush(DataGridTableStyle.DataGrid.SelectionForeColor) : foreBrush;
		}

		private bool IsCurrent(int rowNum)
		{
			System.Windows.Forms.DataGrid dataGrid = DataGridTableStyle.DataGrid;
			DataGridCell current = dataGrid.CurrentCell;

			// A cell is current only when the grid's current column is this column's index in the
			// table style and its row number matches.
			return (current.ColumnNumber == DataGridTableStyle.GridColumnStyles.IndexOf(this)) ? (dataGrid.CurrentCell.RowNumber == rowNum) : false;
		}

		private bool IsCreativeRow(System.Windows.Forms.CurrencyManager source, int rowNum)
		{
			if (creativeRow.Invoke() == null)
			{
				return false;
			}

			// rowNum indexes the grid's list, which may be a sorted or filtered view of the table,
			// and the row shown there is compared with Equals.
			DataRow row = ((DataRowView)source.List[rowNum]).Row;
			return row.Equals(creativeRow.Invoke());
		}

		private bool IsCreativeColumn()
		{
			if (creativeColumn.Invoke() == null)
			{
				return false;
			}
			// The creative column is matched by name against this column's MappingName.
			return (creativeColumn.Invoke().ColumnName == this.MappingName);
		}

		private static void AssertNotNull(object obj)
		{
			if (obj == null)
			{
				throw new ArgumentNullException();
			}
		}
	}
}
