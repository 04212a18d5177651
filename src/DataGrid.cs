/*
 * Extends the WinForms data grid so the hosting code can veto mouse presses and cell moves and
 * take over Ctrl+A, Ctrl+C and Ctrl+V, while several navigation and selection keys are swallowed.
 * Each public event forwards subscriptions to a private event that the constructor seeds with a
 * no-op handler, so the overrides raise them without null checks. The key overrides decide per key
 * whether it is consumed, returned unhandled, or left to the base grid, and OnKeyPress starts an
 * edit when a character is typed in the first column.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;

namespace Agilent.BELDEREX.GuiModels {
    public class DataGrid : System.Windows.Forms.DataGrid {
        /// <summary>
        /// Because Fallback is private, subscribers cannot remove it, so each event always keeps at
        /// least one handler.
        /// </summary>
        public DataGrid() {
            onMouseDowning += Fallback;
            onCurrentCellChanging += Fallback;
            onSelectAll += Fallback;
            onCopy += Fallback;
            onPaste += Fallback;
        }

        public event CancelEventHandler MouseDowning {
            add {
                onMouseDowning += value;
            }
            remove {
                onMouseDowning -= value; // <- may not be registered
            }
        }

        public event CancelEventHandler CurrentCellChanging {
            add {
                onCurrentCellChanging += value;
            }
            remove {
                onCurrentCellChanging -= value; // <- may not be registered
            }
        }
        public event EventHandler SelectAll {
            add {
                onSelectAll += value;
            }
            remove {
                onSelectAll -= value; // <- may not be registered
            }
        }
        public event EventHandler Copy {
            add {
                onCopy += value;
            }
            remove {
                onCopy -= value; // <- may not be registered
            }
        }
        public event EventHandler Paste {
            add {
                onPaste += value;
            }
            remove {
                onPaste -= value; // <- may not be registered
            }
        }
        /// <summary>
        /// A handler that sets Cancel keeps the press from the base grid's mouse handling; handlers
        /// get no mouse position or button.
        /// </summary>
        protected override void OnMouseDown(MouseEventArgs e) {
            CancelEventArgs args = new CancelEventArgs(false);
            onMouseDowning(this, args);
            if (!args.Cancel) {
                base.OnMouseDown(e);
            }
        }

        /// <summary>
        /// For any character but Enter typed while column 0 is current, begins an edit of column 0
        /// in the current row. A DataSet or DataViewManager source picks its table style by
        /// DataMember; any other source uses the first table style.
        /// </summary>
        protected override void OnKeyPress(KeyPressEventArgs args) {
            base.OnKeyPress(args);
            if (args.KeyChar == '\r') {
                return;
            }
            DataGridCell cell = CurrentCell;
            if (cell.ColumnNumber == 0) {
                if (DataSource is DataSet || DataSource is DataViewManager) {
                    BeginEdit(TableStyles[DataMember].GridColumnStyles[0], CurrentCell.RowNumber);
                }
                else {
                    BeginEdit(TableStyles[0].GridColumnStyles[0], CurrentCell.RowNumber);
                }
            }
        }

        /// <summary>
        /// Win32 key-down message and arrow virtual-key codes, compared against raw messages in
        /// ProcessKeyPreview.
        /// </summary>
        private const int WM_KEYDOWN = 0x0100;
        private const int VK_LEFT = 0x25;
        private const int VK_RIGHT = 0x27;

        /// <summary>
        /// Order matters: Tab, plain Enter and plain Up or Down first raise CurrentCellChanging,
        /// and a cancel consumes the key; Left, Right and plain Enter then return false without the
        /// base grid; Tab, Home, End, Page Up, Page Down, Shift+Space and Shift with Up or Down are
        /// consumed; Ctrl+A, C and V raise their events and are consumed. Example: plain Up, not
        /// cancelled, reaches the base grid, while Shift+Up raises nothing and is swallowed.
        /// </summary>
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData) {
            if (IsValidCellMovingKey(keyData)) {
                CancelEventArgs args = new CancelEventArgs(false);
                onCurrentCellChanging(this, args);
                if (args.Cancel) {
                    return true;
                }
            }
            if (IsLeftRightKeyIn(keyData) || IsReturnKey(keyData)) {
                return false;
            }
            if (IsTabKeyIn(keyData) || IsInvalidCellMovingKey(keyData) || IsInvalidCommandKey(keyData)) {
                return true;
            }
            if (IsSelectAllKey(keyData)) {
                onSelectAll(this, EventArgs.Empty);
                return true;
            }
            if (IsCopyKey(keyData)) {
                onCopy(this, EventArgs.Empty);
                return true;
            }
            if (IsPasteKey(keyData)) {
                onPaste(this, EventArgs.Empty);
                return true;
            }
            return base.ProcessCmdKey(ref msg, keyData);
        }

        /// <summary>
        /// Tab with any modifiers and plain Enter return false here, so the base dialog-key
        /// handling never sees them.
        /// </summary>
        protected override bool ProcessDialogKey(Keys keyData) {
            if (IsTabKeyIn(keyData) || IsReturnKey(keyData)) {
                return false;
            }
            return base.ProcessDialogKey(keyData);
        }

        /// <summary>
        /// Left and Right key-down messages return false before the base preview runs; all other
        /// messages go to the base.
        /// </summary>
        protected override bool ProcessKeyPreview(ref Message msg) {
            if (msg.Msg == WM_KEYDOWN && msg.WParam.ToInt32() == VK_LEFT
             || msg.Msg == WM_KEYDOWN && msg.WParam.ToInt32() == VK_RIGHT) {
                return false;
            }
            return base.ProcessKeyPreview(ref msg);
        }

        private bool IsValidCellMovingKey(Keys keyData) {
            return IsTabKeyIn(keyData) || IsReturnKey(keyData) || IsUpDownKey(keyData);
        }

        private bool IsInvalidCellMovingKey(Keys keyData) {
            return IsHomeKeyIn(keyData) 
                || IsEndKeyIn(keyData)
                || IsPageUpKeyIn(keyData) || IsPageDownKeyIn(keyData);
        }

        private bool IsInvalidCommandKey(Keys keyData) {
            return IsSelectRowKey(keyData) || IsExpandSelectionKey(keyData);
        }

        /// <summary>
        /// Helpers ending in In mask with Keys.KeyCode and so match with any modifiers held, e.g.
        /// Shift+Tab; the others compare the whole value, so Shift+Enter is not a return key.
        /// </summary>
        private bool IsTabKeyIn(Keys keyData) {
            return (keyData & Keys.KeyCode).Equals(Keys.Tab);
        }

        private bool IsReturnKey(Keys keyData) {
            return keyData.Equals(Keys.Return);
        }

        private bool IsUpDownKey(Keys keyData) {
            return keyData.Equals(Keys.Up) || keyData.Equals(Keys.Down);
        }

        private bool IsLeftRightKeyIn(Keys keyData) {
            return (keyData & Keys.KeyCode).Equals(Keys.Left) 
                || (keyData & Keys.KeyCode).Equals(Keys.Right);
        }
        
        private bool IsHomeKeyIn(Keys keyData) {
            return (keyData & Keys.KeyCode).Equals(Keys.Home);
        }

        private bool IsEndKeyIn(Keys keyData) {
            return (keyData & Keys.KeyCode).Equals(Keys.End);
        }

        private bool IsPageUpKeyIn(Keys keyData) {
            return (keyData & Keys.KeyCode).Equals(Keys.PageUp);
        }

        private bool IsPageDownKeyIn(Keys keyData) {
            return (keyData & Keys.KeyCode).Equals(Keys.PageDown);
        }

        private bool IsSelectAllKey(Keys keyData) {
            return keyData.Equals(Keys.Control | Keys.A);
        }

        private bool IsCopyKey(Keys keyData) {
            return keyData.Equals(Keys.Control | Keys.C);
        }

        private bool IsPasteKey(Keys keyData) {
            return keyData.Equals(Keys.Control | Keys.V);
        }

        private bool IsSelectRowKey(Keys keyData) {
            return keyData.Equals(Keys.Space | Keys.Shift);
        }

        /// <summary>
        /// Shift must be among the modifiers, others allowed, plus Up or Down: Ctrl+Shift+Up
        /// matches, Ctrl+Up does not.
        /// </summary>
        private bool IsExpandSelectionKey(Keys keyData) {
            return (keyData & Keys.Modifiers & Keys.Shift) == Keys.Shift  
                    && (keyData & Keys.KeyCode) == Keys.Up
                || (keyData & Keys.Modifiers & Keys.Shift) == Keys.Shift 
                    && (keyData & Keys.KeyCode) == Keys.Down;
        }

        private static void Fallback(object sender, CancelEventArgs args) { }
        private static void Fallback(object sender, EventArgs args) { }

        private event CancelEventHandler onMouseDowning;
        private event CancelEventHandler onCurrentCellChanging;
        private event EventHandler onSelectAll;
        private event EventHandler onCopy;
        private event EventHandler onPaste;
    }
}
