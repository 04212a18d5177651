/*
 * Contract for a modal grid editor of text cells that reports cell moves, row and column changes
 * and clipboard-style commands through events, and returns its outcome from ShowDialog.
 */
using System.Drawing;
using System.Windows.Forms;

namespace Agilent.BELDEREX.GuiModels
{
    public interface ITextGrid
    {
        /// <summary>
        /// Cancelable, so a handler can veto a change of the current cell.
        /// </summary>
        event System.ComponentModel.CancelEventHandler CurrentCellChanging;
        event System.EventHandler CurrentCellChanged;
        event GridCollectionChangeEventHandler RowChange;
        event GridCollectionChangeEventHandler ColumnChange;
        event System.EventHandler Copy;
        event System.EventHandler Paste;
        event System.EventHandler Insert;
        event System.EventHandler SelectAll;
        event System.EventHandler DeleteAll;
        /// <summary>
        /// Cancelable, so a handler can stop the grid from closing.
        /// </summary>
        event System.ComponentModel.CancelEventHandler Closing;

        DataGridCell CurrentCell { get; set; }
        DataGridSize EditSize { get; set; }
        IGridConstraint Constraint { get; }
        Rectangle Selection { get; }
        DialogResult DialogResult { get; set; }
        bool EnableCommit { get; set; }

        DialogResult ShowDialog();
        void SetCell(string value);
        void SetCell(int rowIndex, int columnIndex, string value);
        void Select();
        void Update();
    }
}
