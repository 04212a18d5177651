/*
 * Shows a text box over one list view cell so the user can edit it in place, then writes the
 * result back into the cell. BeginEdit and BeginCountEdit place either a free-text box or a
 * digits-only box over the chosen cell and record its row, column and original text, while the
 * boxes' proxies read and write that cell during editing. When focus leaves a box, its Validating
 * handler raises AfterEdit or AfterCountEdit, whose handlers may reject the edit so the original
 * text comes back, and Validated copies the box text into the cell and hides the box. Escape,
 * scrolling and CancelEdit close a box early, and EndEdit also forgets the recorded cell.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using Agilent.BELDEREX.DataModels;

namespace Agilent.BELDEREX.GuiModels
{
	/// <summary>
	/// Coordinates in-place editing of list view cells.
	/// </summary>
	public class ListViewEditCoordinator : IDisposable
	{
		/// <summary>
		/// Raised at the end of BeginEdit, after the text box is shown and focused; BeginCountEdit
		/// does not raise it.
		/// </summary>
		private event EventHandler beforeEdit;
		public event EventHandler BeforeEdit
		{
			add		{beforeEdit += value;}
			remove	{beforeEdit -= value;}
		}

		/// <summary>
		/// Raised from the text box's Validating handler with the edited row and text; a subscriber
		/// that sets CancelEdit brings the old text back and keeps focus in the box.
		/// </summary>
		private LabelEditEventHandler afterEdit;
		public event LabelEditEventHandler AfterEdit
		{
			add		{afterEdit += value;}
			remove	{afterEdit -= value;}
		}

		/// <summary>
		/// The same as AfterEdit, but for the numeric box.
		/// </summary>
		private LabelEditEventHandler afterCountEdit;
		public event LabelEditEventHandler AfterCountEdit
		{
			add		{afterCountEdit += value;}
			remove	{afterCountEdit -= value;}
		}

		/// <summary>
		/// Unlike the other three events this one gets no default handler, so each place that
		/// raises it checks for null first.
		/// </summary>
		private event EditMenuChangeRequestEventHandler editMenuChangeRequest;
		public event EditMenuChangeRequestEventHandler EditMenuChangeRequest
		{
			add		{editMenuChangeRequest += value;}
			remove	{editMenuChangeRequest -= value;}
		}

		//フィールドの宣言
		private System.Windows.Forms.Control parent;		
		private ScrollNoticeListView listView;
		/// <summary>
		/// Row and column of the cell being edited; -1 means no cell, which the proxy callbacks
		/// check before touching the list view.
		/// </summary>
		private int row;
		private int column;
		private TextBoxStringField textBox;
		private string titleText;
		/// <summary>
		/// Cell text captured when text editing begins; CancelEdit and a rejected validation put it
		/// back.
		/// </summary>
		private string editText = string.Empty;
		/// <summary>
		/// Cell text captured when count editing begins, used the same way for the numeric box.
		/// </summary>
		private string editNum = string.Empty;
		private MenuItem menuCut;
		private MenuItem menuCopy;
		private MenuItem menuPaste;
		private MenuItem menuSplit;
		private MenuItem menuClear;
		private MenuItem menuSelectAll;
		/// <summary>
		/// Supplies the edit-menu states sent through EditMenuChangeRequest when a box gains or
		/// loses focus.
		/// </summary>
		private MenuStateList stateList = new MenuStateList();
		private TextBoxNumericField numTextBox;
		/// <summary>
		/// Value object handed to the numeric box's proxy; SetTestCount clamps it and GetTestCount
		/// refreshes it from the list.
		/// </summary>
		private IntegralQualifiedDouble testCount;
		private IItemizer _itemizer;

		// constructor
		public ListViewEditCoordinator(Control parent, ScrollNoticeListView listView)
		{
			// Throws ArgumentException unless listView is inside parent, because the edit boxes
			// are added to parent and placed from the list view's location.
			if(!parent.Contains(listView)) throw new ArgumentException();
			this.parent = parent;
			this.listView = listView;
			this.row = -1;
			this.column = -1;
			this.listView.Scrolled += new EventHandler(listView_Scrolled);
			this.titleText = string.Empty;

			this.textBox = new TextBoxStringField();
			this.textBox.SetFont(new System.Drawing.Font("Tahoma", 12));
			// The proxy routes the box's reads and writes through GetTitleText and SetTitleText,
			// binding the box to the recorded cell.
			this.textBox.Coordinator.Proxy = new StringProxy(new StringProxy.SetValueMethod(SetTitleText), new StringProxy.GetValueMethod(GetTitleText),
				null, null, null);
			this.textBox.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.textBox.Visible = false;
			this.textBox.Validating += new CancelEventHandler(textBox_Validating);
			this.textBox.Validated += new EventHandler(textBox_Validated);
			this.textBox.KeyPress += new KeyPressEventHandler(textBox_KeyPress);
			this.textBox.Enter += new EventHandler(textBox_Enter);
			this.textBox.Leave += new EventHandler(textBox_Leave);
			this.textBox.Tag = "IsEditable";
			this.testCount = new IntegralQualifiedDouble();
			// Starts at the least count, so the numeric box's cached value is never the 0 it must not keep.
			this.testCount.Value = 1;
			this.numTextBox = new TextBoxNumericField();
			this.numTextBox.SetFont(new System.Drawing.Font("Tahoma", 12));
			// Binds the numeric box to the count cell through GetTestCount and SetTestCount.
			this.numTextBox.Coordinator.Proxy = new NumericProxy(new NumericProxy.SetValueMethod(SetTestCount), new NumericProxy.GetValueMethod(GetTestCount),
				null, null, null, null);
			this.numTextBox.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.numTextBox.Visible = false;
			this.numTextBox.Validating += new CancelEventHandler(numTextBox_Validating);
			this.numTextBox.Validated += new EventHandler(numTextBox_Validated);
			this.numTextBox.KeyPress += new KeyPressEventHandler(numTextBox_KeyPress);
			this.numTextBox.Enter += new EventHandler(numTextBox_Enter);
			this.numTextBox.Leave += new EventHandler(numTextBox_Leave);

			this.menuCut = new MenuItem("Cut", new EventHandler(menuCut_Click));
			this.menuCopy = new MenuItem("Copy", new EventHandler(menuCopy_Click));
			this.menuPaste = new MenuItem("Paste", new EventHandler(menuPaste_Click));
			// A MenuItem whose text is "-" is drawn as a separator.
			this.menuSplit = new MenuItem("-");
			this.menuClear = new MenuItem("Clear", new EventHandler(menuClear_Click));
			this.menuSelectAll = new MenuItem("Select All", new EventHandler(menuSelectAll_Click));

			this.parent.Controls.Add(this.textBox);
			this.parent.Controls.Add(this.numTextBox);
			// Indexes 0 and 1 are the front of the parent's z-order, so the boxes draw over the
			// list view rather than behind it.
			this.parent.Controls.SetChildIndex(this.textBox, 0);
			this.parent.Controls.SetChildIndex(this.numTextBox, 1);
			// These no-op handlers let the three events be raised without a null check even when
			// nobody has subscribed.
			this.beforeEdit = new EventHandler(Fallback);
			this.afterEdit = new LabelEditEventHandler(Fallback);
			this.afterCountEdit = new LabelEditEventHandler(Fallback);

			
		}

		/// <summary>
		/// Removes both boxes from the parent before unhooking and disposing them; unhooking with
		/// newly made delegates works because delegates with the same target and method compare
		/// equal.
		/// </summary>
		public void Dispose()
		{
			this.parent.Controls.Remove(this.textBox);
			this.parent.Controls.Remove(this.numTextBox);
			// revoke event handler registration.
			this.listView.Scrolled -= new EventHandler(listView_Scrolled);
			this.textBox.Validating -= new CancelEventHandler(textBox_Validating);
			this.textBox.Validated -= new EventHandler(textBox_Validated);
			this.textBox.KeyPress -= new KeyPressEventHandler(textBox_KeyPress);
			this.textBox.Enter -= new EventHandler(textBox_Enter);
			this.textBox.Leave -= new EventHandler(textBox_Leave);
			// discard textBox
			this.textBox.Dispose();
			this.numTextBox.Validating -= new CancelEventHandler(numTextBox_Validating);
			this.numTextBox.Validated -= new EventHandler(numTextBox_Validated);
			this.numTextBox.KeyPress -= new KeyPressEventHandler(numTextBox_KeyPress);
			this.numTextBox.Enter -= new EventHandler(numTextBox_Enter);
			this.numTextBox.Leave -= new EventHandler(numTextBox_Leave);
			this.numTextBox.Dispose();
		}

		/// <summary>
		/// Closes whichever box is visible, checking the text box first. Restoring the original
		/// text before moving focus to the list view means any validation raised by that focus
		/// change sees the unchanged text. Does nothing when neither box is visible.
		/// </summary>
		public void CancelEdit()
		{
			if(this.textBox.Visible)
			{
				this.textBox.Text = this.editText;
				this.listView.Focus();
				this.textBox.Visible = false;
				return;
			}

			if(this.numTextBox.Visible)
			{
				this.numTextBox.Text = this.editNum;
				this.listView.Focus();
				this.numTextBox.Visible = false;
			}
		}

		/// <summary>
		/// Unlike CancelEdit, this also forgets the cell, so later proxy calls stop reading or
		/// writing the list view.
		/// </summary>
		public void EndEdit()
		{
			this.CancelEdit();
			this.row = -1;
			this.column = -1;
		}

		/// <summary>
		/// Throws ArgumentException for a row or column outside the list. The left edge starts at
		/// the item's X bound and adds the widths of earlier columns, stopping before a width would
		/// pass the list view's right edge; the box width is then clipped to what remains. With
		/// widths 100, 80 and 120, a 250-pixel list and column 2, start becomes 180, and because
		/// 180 + 120 reaches 250 the width is 250 - 180 = 70.
		/// </summary>
		public void BeginEdit(int row, int column)
		{
			if(row < 0 || row >= this.listView.Items.Count || column < 0 || column >= this.listView.Columns.Count)
				throw new ArgumentException();
			this.row = row;
			this.column = column;

			int start = this.listView.Items[row].Bounds.X;
			for(int i=0; i<column; i++)
			{
				if( (start + this.listView.Columns[i].Width) >= this.listView.Width )
					break;
				start += this.listView.Columns[i].Width;
			}
			{
				// The list view's location is in its parent's coordinates, the same space the
				// boxes are placed in, so the cell offset is added to it.
				this.textBox.Location = this.listView.Location + new System.Drawing.Size(start, this.listView.Items[row].Bounds.Y);
				this.textBox.Width = ( (start + this.listView.Columns[column].Width) < this.listView.Width )
					? this.listView.Columns[column].Width
					: this.listView.Width - start;
				this.textBox.SetFont(new System.Drawing.Font("Tahoma", 12));
				this.textBox.Height = this.listView.Items[row].Bounds.Height;
				this.editText = this.listView.Items[row].SubItems[column].Text.ToString();
				this.textBox.Text = this.listView.Items[row].SubItems[column].Text;
				this.textBox.Visible = true;
				// Selecting all before focusing means the first keystroke replaces the whole cell
				// text.
				this.textBox.SelectAll();
				this.textBox.Focus();
			}
			
			this.beforeEdit(this, EventArgs.Empty);
		}

		/// <summary>
		/// Keeps the itemizer and hands the same one to both boxes' coordinators.
		/// </summary>
		public void SetItemizer(IItemizer itemizer)
		{
			this._itemizer = itemizer;
			this.textBox.Coordinator.Itemizer = itemizer;
			this.numTextBox.Coordinator.Itemizer = itemizer;
		}

		public void SetNumTextBoxEditSelectAll(bool editSelect)
		{
			this.numTextBox.Coordinator.IsEditSelectAll = editSelect;
		}

		#region textBox's events
		/// <summary>
		/// Raised when focus leaves the text box. The cell is restored only when row or column is
		/// not -1, and rejecting the edit sets e.Cancel, which keeps focus in the box.
		/// </summary>
		private void textBox_Validating(object sender, CancelEventArgs e)
		{
			LabelEditEventArgs args = new LabelEditEventArgs(this.row, this.textBox.Text);
			this.afterEdit(this, args);
			if(this.row >= 0 || this.column >= 0)
			{
				if(args.CancelEdit)
				{
					// The proxy has already written the new text into the cell; put the old one back.
					this.listView.Items[this.row].SubItems[this.column].Text = this.editText;
					this.textBox.Text = this.listView.Items[this.row].SubItems[this.column].Text;
					e.Cancel = true;
				}
			}
		}

		/// <summary>
		/// Runs only when Validating was not cancelled. The row is checked against the item count
		/// in case AfterEdit handlers removed items, and the box is hidden in every case.
		/// </summary>
		private void textBox_Validated(object sender, EventArgs e) 
		{
			if(this.row >= 0 || this.column >= 0)
			{
				if(this.row < this.listView.Items.Count)
				{
					this.listView.Items[this.row].SubItems[this.column].Text = this.textBox.Text;
				}
			}
			this.textBox.Visible = false;
		}

		private void textBox_KeyPress(object sender, KeyPressEventArgs e) 
		{
			// Enter moves focus to the list view, which starts the Validating and Validated pass
			// that commits the text.
			if( e.KeyChar == '\r')
			{
				this.listView.Focus();
				e.Handled = true;
			}
			else if( e.KeyChar == (char)Keys.Escape)
			{
				// Escape refills the box from the cell and moves focus to the list view; when the
				// cell text is empty the box stays visible, otherwise it is hidden.
				this.textBox.Text = this.listView.Items[this.row].SubItems[this.column].Text;
				if(this.textBox.Text == string.Empty) 
				{
					this.listView.Focus();
					e.Handled = true;
				}
				else
				{
					this.listView.Focus();
					this.textBox.Visible = false;
					e.Handled = true;
				}
			}
		}

		/// <summary>
		/// Entering and leaving either box asks subscribers to switch the edit menu between its
		/// text-box state and its initial state.
		/// </summary>
		private void textBox_Leave(object sender, System.EventArgs e)
		{
			if(this.editMenuChangeRequest != null)
			{
				this.editMenuChangeRequest(this.stateList.MenuEditInitState, this.textBox);
			}
		}

		private void textBox_Enter(object sender, System.EventArgs e)
		{
			if(this.editMenuChangeRequest != null)
			{
				this.editMenuChangeRequest(this.stateList.MenuEditTextBoxSelectState, this.textBox);
			}
		}

		#endregion

		/// <summary>
		/// Places the numeric box over the cell with the same position and width rules as
		/// BeginEdit, but raises no BeforeEdit.
		/// </summary>
		public void BeginCountEdit(int row, int column)
		{
			if(row < 0 || row >= this.listView.Items.Count || column < 0 || column >= this.listView.Columns.Count)
				throw new ArgumentException();
			this.row = row;
			this.column = column;

			int start = this.listView.Items[row].Bounds.X;
			for(int i=0; i<column; i++)
			{
				if( (start + this.listView.Columns[i].Width) >= this.listView.Width )
					break;
				start += this.listView.Columns[i].Width;
			}
			
			{
				this.numTextBox.Location = this.listView.Location + new System.Drawing.Size(start, this.listView.Items[row].Bounds.Y);
				this.numTextBox.Width = ( (start + this.listView.Columns[column].Width) < this.listView.Width )
					? this.listView.Columns[column].Width
					: this.listView.Width - start;
				this.numTextBox.SetFont(new System.Drawing.Font("Tahoma", 12));
				this.numTextBox.Height = this.listView.Items[row].Bounds.Height;
				this.editNum = this.listView.Items[row].SubItems[column].Text.ToString();
				this.numTextBox.Text = this.listView.Items[row].SubItems[column].Text;
				this.numTextBox.Visible = true;
				this.numTextBox.SelectAll();
				this.numTextBox.Focus();
			}
		}

		#region numTextBox's events

		/// <summary>
		/// Follows the same rules as the text box's Validating, but raises AfterCountEdit and
		/// restores the count text captured when editing began.
		/// </summary>
		private void numTextBox_Validating(object sender, CancelEventArgs e)
		{
			LabelEditEventArgs args = new LabelEditEventArgs(this.row, this.numTextBox.Text);
			this.afterCountEdit(this, args);
			if(this.row >= 0 || this.column >= 0)
			{
				if(args.CancelEdit)
				{
					// The proxy has already written the new count into the cell; put the old one back.
					this.listView.Items[this.row].SubItems[this.column].Text = this.editNum;
					this.numTextBox.Text = this.listView.Items[this.row].SubItems[this.column].Text;
					e.Cancel = true;
				}
			}
		}

		/// <summary>
		/// Unlike the text box's Validated, this also returns focus to the list view after hiding
		/// the box.
		/// </summary>
		private void numTextBox_Validated(object sender, EventArgs e) 
		{
			if(this.row >= 0 || this.column >= 0)
			{
				if(this.row < this.listView.Items.Count)
				{
					this.listView.Items[this.row].SubItems[this.column].Text = this.numTextBox.Text;
				}
			}
			this.numTextBox.Visible = false;
			this.listView.Focus();
		}

		private void numTextBox_KeyPress(object sender, KeyPressEventArgs e) 
		{
			// Enter commits through the focus change and Escape closes the box with the cell's
			// text. Control characters such as backspace and all digits pass through, and every
			// other key is swallowed, so typing can only add digits.
			if( e.KeyChar == '\r')
			{
				this.listView.Focus();
				e.Handled = true;
			}
			else if( e.KeyChar == (char)Keys.Escape)
			{
				this.numTextBox.Text = this.listView.Items[this.row].SubItems[this.column].Text;
				this.listView.Focus();
				this.numTextBox.Visible = false;
				e.Handled = true;
			}
			else if (char.IsControl(e.KeyChar)) {
				e.Handled = false;
				return;
			}
			else if (char.IsDigit(e.KeyChar))
			{
				e.Handled = false;
				return;
			}

			e.Handled = true;
		}

		private void numTextBox_Leave(object sender, System.EventArgs e)
		{
			if(this.editMenuChangeRequest != null)
			{
				this.editMenuChangeRequest(this.stateList.MenuEditInitState, this.numTextBox);
			}
		}

		private void numTextBox_Enter(object sender, System.EventArgs e)
		{
			if(this.editMenuChangeRequest != null)
			{
				this.editMenuChangeRequest(this.stateList.MenuEditTextBoxSelectState, this.numTextBox);
			}
		}

		#endregion

		#region listView's events

		/// <summary>
		/// A scroll moves the cell away from where the box was placed, so an open box is refilled
		/// from the cell and closed.
		/// </summary>
		private void listView_Scrolled(object sender, EventArgs e)
		{
			if(this.textBox.Visible)
			{
				this.textBox.Text = this.listView.Items[this.row].SubItems[this.column].Text;
				this.listView.Focus();
				this.textBox.Visible = false;
			}
			else if(this.numTextBox.Visible)
			{
				this.numTextBox.Text = this.listView.Items[this.row].SubItems[this.column].Text;
				this.listView.Focus();
				this.numTextBox.Visible = false;
			}
		}
		#endregion

		#region contextMenu's events
		private void ContextMenu_Popup(object sender, EventArgs e)
		{
		}

		/// <summary>
		/// The menu commands act on the text box only, never on the numeric box.
		/// </summary>
		private void menuCut_Click(object sender, EventArgs e)
		{
			this.textBox.Cut();
		}

		private void menuCopy_Click(object sender, EventArgs e)
		{
			this.textBox.Copy();
		}

		private void menuPaste_Click(object sender, EventArgs e)
		{
			this.textBox.Paste();
		}

		private void menuClear_Click(object sender, EventArgs e)
		{
			this.textBox.Clear();
		}

		private void menuSelectAll_Click(object sender, EventArgs e)
		{
			this.textBox.SelectAll();
		}
		#endregion

		#region private method

		private static void Fallback(object sender, EventArgs args) {}
		private static void Fallback(object sender, LabelEditEventArgs args) {}

		/// <summary>
		/// Proxy setter for the text box: it caches the text and, while a row is recorded, writes
		/// it into that cell; with row -1 only the cache changes.
		/// </summary>
		private void SetTitleText(string text)
		{
			this.titleText = text;
			if(this.row >= 0)
				this.listView.Items[this.row].SubItems[this.column].Text = this.titleText;
		}

		/// <summary>
		/// Proxy getter: it refreshes the cache from the recorded cell when there is one, otherwise
		/// it returns the last cached text.
		/// </summary>
		private string GetTitleText()
		{
			if(this.row >= 0)
				this.titleText = this.listView.Items[this.row].SubItems[this.column].Text;
			return this.titleText;
		}
		/// <summary>
		/// Proxy setter for the numeric box, clamping the value to the range 1 through
		/// Int32.MaxValue: 0.5 becomes 1, 3,000,000,000 becomes 2147483647, 7 stays 7, and NaN
		/// fails the &gt;= 1 test and becomes 1. The result is written into sub-item 4 of the
		/// recorded row, whatever column was passed to BeginCountEdit.
		/// </summary>
		private void SetTestCount(IQualifiedDouble qd)
		{
			this.testCount.Value = qd.Value;
					
			if (qd.Value >= 1d)
			{
				this.testCount.Value = (this.testCount.Value <= Int32.MaxValue) ? this.testCount.Value : Int32.MaxValue;
			}
			else
			{
				this.testCount.Value = 1;
			}
			if(this.row >= 0)
				this.listView.Items[this.row].SubItems[4].Text = Convert.ToString(this.testCount.Value);
		}
		
		private IQualifiedDouble GetTestCount()
		{
			if(this.row >= 0)
				this.testCount.Value  = Convert.ToDouble(this.listView.Items[this.row].SubItems[4].Text);
			return this.testCount;
		}
		
		#endregion
	}
}
