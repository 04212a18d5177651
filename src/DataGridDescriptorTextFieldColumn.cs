/*
 * Paints and edits one data grid column whose editing is done by a ComboBoxDescriptorField laid
 * over the cell instead of the column's own text box. On each paint it asks two delegates for the
 * current special row and column; cells in either are filled with the control color and show no
 * text, while other cells paint normally with brushes chosen from the Select flag and the grid's
 * current cell. Changing Select repaints the column.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace Agilent.BELDEREX.GuiModels {
	public class DataGridDescriptorTextFieldColumn : DataGridTextBoxColumn {
        private ComboBoxDescriptorField textField;
        private GetCreativeColumn creativeColumn;
        private GetCreativeRow creativeRow;
        private bool selected;

		/// <summary>
		/// All three arguments must be non-null or ArgumentNullException is thrown; the built-in
		/// text box is disabled since Edit hides it and moves textField over the cell.
		/// </summary>
		public DataGridDescriptorTextFieldColumn(ComboBoxDescriptorField textField,
                                                 GetCreativeColumn creativeColumn, 
                                                 GetCreativeRow creativeRow) {
            AssertNotNull(textField);
            AssertNotNull(creativeColumn);
            AssertNotNull(creativeRow);

			TextBox.Enabled = false;

			this.textField = textField;
            this.creativeColumn = creativeColumn;
            this.creativeRow = creativeRow;
            this.selected = false;
        }
		
        public IDescriptorFieldCoordinator FieldCoordinator {
            get {
                return textField.Coordinator; 
            }
        }

        public bool Select {
			get {
				return selected;
			}
			set {
				// Repaints only on an actual change, so setting the same value twice costs
				// nothing.
				if(selected != value) {
					selected = value;
					Invalidate();
				}
			}
        }

        /// <summary>
        /// Hides the column's text box and moves textField over the cell's bounds, then focuses and
        /// highlights it, between BeginUpdate and EndUpdate so painting is held off until the move
        /// is done.
        /// </summary>
        protected override void Edit(CurrencyManager source, int rowNum, Rectangle bounds,
                                     bool readOnly, string instantText, bool cellIsVisible) {

            BeginUpdate();
            try {
                TextBox.Visible = false;
                textField.Bounds = bounds;
                textField.Location = new Point(bounds.X, bounds.Y);
                textField.Focus();
                textField.Highlight();
            } finally {
                EndUpdate();
            }
        }

        /// <summary>
        /// The special row is tested before the special column; either one gives a plain filled
        /// cell with no text.
        /// </summary>
        protected override void Paint(System.Drawing.Graphics g, System.Drawing.Rectangle bounds, System.Windows.Forms.CurrencyManager source, int rowNum, System.Drawing.Brush backBrush, System.Drawing.Brush foreBrush, bool alignToRight) {
            
            BeginUpdate();
            try {
                if (IsCreativeRow(source, rowNum)) {
                    PaintFields(g, bounds);
                }
                else if (IsCreativeColumn()) {
                    PaintFields(g, bounds);                        
                }
                else {
                    Brush back = SelectBackBrush(backBrush, rowNum);
                    Brush fore = SelectForeBrush(foreBrush);
                    base.Paint(g, bounds, source, rowNum, back, fore, alignToRight);
                    // The brushes made for the selection or the current cell are disposed, not the grid's.
                    if (back != backBrush) {
                        back.Dispose();
                    }
                    if (fore != foreBrush) {
                        fore.Dispose();
                    }
                }
            } finally {
                EndUpdate();
            }
        }

        private void PaintFields(Graphics g, Rectangle bounds) {
            g.FillRectangle(SystemBrushes.Control, bounds.X, bounds.Y, bounds.Width, bounds.Height);
        }

        /// <summary>
        /// Four cases: selected and current gives ControlDark, selected only gives the grid's
        /// selection color, current only gives ControlDark, and neither returns the grid's brush
        /// unchanged. Every case but the last makes a new brush, which Paint disposes.
        /// </summary>
        private Brush SelectBackBrush(Brush backBrush, int rowNum) {
            if (selected) {
                return new SolidBrush((IsCurrent(rowNum)) ? SystemColors.ControlDark : DataGridTableStyle.DataGrid.SelectionBackColor);
            }
            else {
                return (IsCurrent(rowNum)) ?
                        new SolidBrush(SystemColors.ControlDark) : backBrush;
            }
        }

        private Brush SelectForeBrush(Brush foreBrush) {
            return (selected) ? new SolidBrush(DataGridTableStyle.DataGrid.SelectionForeColor) : foreBrush;
        }

        /// <summary>
        /// True only when the grid's current column number equals this style's index in
        /// GridColumnStyles and the current row equals rowNum.
        /// </summary>
        private bool IsCurrent(int rowNum) {
            System.Windows.Forms.DataGrid grid = DataGridTableStyle.DataGrid;
            DataGridCell dataGridCell = grid.CurrentCell;
            return (dataGridCell.ColumnNumber == DataGridTableStyle.GridColumnStyles.IndexOf(this))
                    ? (grid.CurrentCell.RowNumber == rowNum) : false;            
        }

        /// <summary>
        /// Null from the delegate means there is no special row. Items of source.List must be
        /// DataRowView, or the cast throws.
        /// </summary>
        private bool IsCreativeRow(CurrencyManager source, int rowNum) {
            if (creativeRow() == null) {
                return false;
            }
            // rowNum indexes the grid's bound list, which may be a sorted or filtered view of the
            // table; row equality is by reference.
            DataRow row = ((DataRowView)source.List[rowNum]).Row;
            return row.Equals(creativeRow());
        }

        /// <summary>
        /// Matches by exact, case-sensitive comparison of the column name with this style's
        /// MappingName.
        /// </summary>
        private bool IsCreativeColumn() {
            if (creativeColumn() == null) {
                return false;
            }
            return creativeColumn().ColumnName == MappingName;
        }

        private static void AssertNotNull(object obj) {
            if (obj == null) {
                throw new ArgumentNullException();
            }
        }

        /// <summary>
        /// Called on every paint, so the special row and column can change between paints without
        /// touching the column.
        /// </summary>
        public delegate DataColumn GetCreativeColumn();
		public delegate DataRow GetCreativeRow();
	}
} 
