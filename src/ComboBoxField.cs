/*
 * A single-selection field built on a combo box with a Cut/Copy/Paste context menu. The combo
 * box's focus, selection, validation, key, text and draw events are raised again through the base
 * class's notification methods, with this field as the sender. The base class drives the combo box
 * through the Set overrides. ChangeSelectedItem moves the list selection when an item is selected
 * and otherwise moves the text caret. Item lists are compared as text and replaced only when they
 * differ.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;

using Agilent.BELDEREX.DataModels;

namespace Agilent.BELDEREX.GuiModels
{
	/// <summary>
	/// ComboBoxField の概要の説明です。
	/// </summary>
	public class ComboBoxField : SelectionFieldBase ,IEditMenu
	{
		private System.ComponentModel.IContainer components;
		protected System.Windows.Forms.ComboBox comboBox;
		private System.Windows.Forms.ContextMenu comboContextMenu;
		private System.Windows.Forms.MenuItem menuCut;
		private System.Windows.Forms.MenuItem menuCopy;
		private System.Windows.Forms.MenuItem menuPaste;

		public ComboBoxField()
		{
			//
			// Windows フォーム デザイナ サポートに必要です。
			//
			InitializeComponent();

			this.comboBox.GotFocus				+= new EventHandler(this.comboBox_GotFocus);
			this.comboBox.LostFocus				+= new EventHandler(this.comboBox_LostFocus);
			this.comboBox.SelectedIndexChanged	+= new EventHandler(this.comboBox_SelectionChanged);
			// Both handlers are attached to the same event, so the base notification is raised
			// first and then the ComboBoxSelectIndexChanged event.
			this.comboBox.SelectedIndexChanged	+= new EventHandler(this.comboBox_SelectedIndexChanged);
			this.comboBox.Validating			+= new CancelEventHandler(this.comboBox_Validating);
			this.comboBox.KeyPress				+= new KeyPressEventHandler(this.comboBox_KeyPressed);
			this.comboBox.TextChanged			+= new EventHandler(this.comboBox_TextChanged);
			this.comboBox.DrawItem				+= new DrawItemEventHandler(this.comboBox_DrawItem);
		}

		#region Public Properties...
		public override string Text		
		{
			get
			{
				return this.comboBox.Text;
			}
		}

		public override int SelectedIndex
		{
			get
			{
				return this.comboBox.SelectedIndex;
			}
		}

		public override int SelectionStart
		{
			get
			{
				return this.comboBox.SelectionStart;
			}
		}

		public override int SelectionLength
		{
			get
			{
				return this.comboBox.SelectionLength;
			}
		}

		public override bool SelectionOnly
		{
			get
			{
				// True means the list style, in which text cannot be typed; the setter switches
				// between that style and the editable drop-down.
				return this.comboBox.DropDownStyle.Equals(ComboBoxStyle.DropDownList);
			}

			set
			{
				this.comboBox.DropDownStyle = value ? ComboBoxStyle.DropDownList : ComboBoxStyle.DropDown;
			}
		}

		public override DrawMode DrawMode
		{
			get
			{
				return this.comboBox.DrawMode;
			}
		}

		public override object[] Items
		{
			get
			{
				// Returns a fresh array, so changing it does not change the combo box's list.
				int count = this.comboBox.Items.Count;
				object[] items = new object[count];

				for (int i = 0; i < count; i ++)
				{
					items[i] = this.comboBox.Items[i];
				}

				return items;
			}
		}

		public override bool Focused
		{
			get
			{
				return this.comboBox.Focused;
			}
		}

		public Font GetFont()
		{
			return this.comboBox.Font;
		}

		public void SetFont(Font font)
		{
			this.comboBox.Font = font;
		}

		public Color GetBackColor()
		{
			return this.comboBox.BackColor;
		}

		public void SetBackColor(Color color)
		{
			this.comboBox.BackColor = color;
		}
		#endregion

        #region Editmene members

        public void Cut()
		{
			this.Copy();
			this.Delete();
		}

		public void Copy()
		{
			if (this.comboBox.SelectedText != "")
			{
				Clipboard.SetDataObject(this.comboBox.SelectedText);
			}
		}

		public void Paste()
		{
			IDataObject data = Clipboard.GetDataObject();
			if (data.GetDataPresent(DataFormats.Text))
			{
				this.comboBox.SelectedText = (string)data.GetData(DataFormats.Text);
			}
		}

		public void Delete()
		{
			this.comboBox.SelectedText = "";
		}
        #endregion		

        #region Public Methods
		public override void ValidateValue()
		{
			if (this.Focused)
			{
				this.FocusNext();
			}
		}

		public override void ChangeSelectedItem(int step)
		{
			// With no item selected, the step moves the caret in the typed text; otherwise it
			// moves the selected index.
			if (this.SelectedIndex < 0)
			{
				this.MoveCursol(step);
			}
			else
			{
				this.ChangeSelectedIndex(step);
			}
		}
		#endregion

		#region Implementation of SelectionFieldBase

		protected override void SetText(string text)
		{
			this.comboBox.Text = text;
		}

		protected override void SetItems(object[] items)
		{
			// Null leaves the current list untouched.
			if (items == null)
			{
				return;
			}

			//對StringArray可迅速機械式做一致性確認，而此項目是非字串二維陣列的話，精度會不足。
			//因此，前確認的項目進行字串後進行事續的確認。
			string[] stringItems = this.ConvertToStringArray(items);

			// Rebuilding only when the text differs keeps the current selection and typed text
			// when the same list is set again.
			if (!this.IsSameItems(stringItems))
			{
				if (this.comboBox.Items.Count > 0)
				{
					this.comboBox.Items.Clear();
				}
		
				if (stringItems.Length > 0)
				{
					this.comboBox.Items.AddRange(stringItems);
				}
			}
		}

		protected override void SetSelectedIndex(int index)
		{
			this.comboBox.SelectedIndex = index;
		}

		protected override void SetSelectionStart(int index)
		{
			if (comboBox.SelectionLength < 0) {return;}

			this.comboBox.SelectionStart = index;
		}

		protected override void SetSelectionLength(int length)
		{
			this.comboBox.SelectionLength = length;
		}

		protected override void SetHighlight()
		{
			this.comboBox.SelectAll();
		}
		
		protected override bool FocusField()
		{
			return this.comboBox.Focus();
		}


		protected override void SetDrawMode(DrawMode mode)
		{
			this.comboBox.DrawMode = mode;
		}

		#endregion

		private void FocusNext()
		{
			this.TopLevelControl.SelectNextControl(this.comboBox, true, true, true, true);
		}

		private void ChangeSelectedIndex(int step)
		{
			// Clamps the new index to the list: with 4 items at index 1, step 5 gives 6, which is
			// clamped to 3. At index 0 a backward step changes nothing and skips Highlight.
			if (step >= 0)
			{
				if (this.SelectedIndex != comboBox.Items.Count - 1) 
				{
					if ((this.SelectedIndex + step) >= comboBox.Items.Count)
					{
						this.SelectedIndex = comboBox.Items.Count - 1;
					}
					else
					{
						this.SelectedIndex = this.SelectedIndex + step;
					}

					Highlight();
				}
			}
			else
			{
				if (this.SelectedIndex > 0) 
				{
					if ((this.SelectedIndex + step) < 0)
					{
						this.SelectedIndex = 0;
					}
					else
					{
						this.SelectedIndex = this.SelectedIndex + step;
					}
	
					Highlight();
				}
			}
		}

		private void MoveCursol(int step)
		{
			// Any selection is collapsed first, so the step moves a plain caret. With text "abc"
			// and the caret at 2, step 5 gives 7, which is clamped to 3; step -4 from 2 gives -2,
			// which is clamped to 0.
			this.SelectionLength = 0;
			
			if (step >= 0)
			{
				if ((this.SelectionStart + step) > this.comboBox.Text.Length)
				{
					this.SelectionStart = this.comboBox.Text.Length;
				}
				else
				{
					this.SelectionStart = this.SelectionStart + step;
				}
			}
			else
			{
				if ((this.SelectionStart + step) < 0)
				{
					this.SelectionStart = 0;
				}
				else
				{
					this.SelectionStart = this.SelectionStart + step;
				}
			}
		}

		private bool IsSameItems(string[] items)
		{
			// The lists count as equal only when the counts match and each existing item's text
			// matches the string at the same position, so order matters.
			if (this.comboBox.Items.Count != items.Length)
			{
				return false;
			}

			for (int i = 0 ; i < this.comboBox.Items.Count ; ++i)
			{
				if (this.comboBox.Items[i].ToString() != items[i])
				{
					return false;
				}
			}

			return true;
		}

		private string[] ConvertToStringArray(object[] items)
		{
			// Every element must be non-null, since each one is turned into text with ToString;
			// the combo box then holds these strings, not the original objects.
			string[] stringItems = new string[items.Length];
			for (int i = 0 ; i < stringItems.Length ; i++)
			{
				stringItems[i] = items[i].ToString();
			}
		
			return stringItems;
		}

		#region Event Handling...
		private void comboBox_GotFocus(object sender, EventArgs e)
		{
			onFocusEntered(this, e);
		}

		private void comboBox_LostFocus(object sender, EventArgs e)
		{
			onFocusLeft(this, e);
		}

		private void comboBox_SelectionChanged(object sender, EventArgs e)
		{
			onSelectionChanged(this, e);
		}
		
		private void comboBox_Validating(object sender, CancelEventArgs e)
		{
			onValueValidating(this, e);
		}

		private void comboBox_KeyPressed(object sender, KeyPressEventArgs e)
		{
			// intercept return key.
			if (e.KeyChar == (char) Keys.Return)
			{
				// Enter is consumed and moves focus on, so onKeyPress listeners never see it.
				this.FocusNext();
				e.Handled = true;
				return;
			}

			onKeyPress(this, e);
		}

		private void comboBox_TextChanged(object sender, EventArgs e)
		{
			this.onTextChanged(this, e);	
		}

		private void comboBox_DrawItem(object sender, DrawItemEventArgs e)
		{
			onDrawItem(this, e);
		}

		#endregion

		private void comboContextMenu_Popup(object sender, EventArgs e)
		{
			// Cut and Copy need at least one selected character and an editable style; Paste needs
			// only the editable style.
			this.menuCopy.Enabled  = this.comboBox.SelectionLength >= 1 && !this.SelectionOnly;
			this.menuCut.Enabled   = this.comboBox.SelectionLength >= 1 && !this.SelectionOnly;
			this.menuPaste.Enabled = !this.SelectionOnly;
		}

		private void menuCopy_Click(object sender, EventArgs e)
		{
			this.Copy();
		}

		private void menuCut_Click(object sender, EventArgs e)
		{
			this.Cut();
		}

		private void menuPaste_Click(object sender, EventArgs e)
		{
			this.Paste();
		}

		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad (e);

			// Applies the TextFieldTraits style to the combo box once the control loads, after the
			// designer font has been set.
			TextFieldTraits traits = new TextFieldTraits();
			traits.ApplyTo(this.comboBox);
		}

		protected override void OnResize(EventArgs e)
		{
			// The text is saved before the base resize and written back after it, so the displayed
			// text is kept across the resize.
			string text = this.comboBox.Text;
			base.OnResize (e);
			this.comboBox.Text = text;

			// An unfocused combo box is left with no highlighted text after a resize.
			if (!this.comboBox.Focused && this.comboBox.SelectionLength > 0)
			{
				this.comboBox.Select(0,0);
			}
		}

		#region External Event Handling
		private EventHandler onSelectIndexChanged;

		public event EventHandler ComboBoxSelectIndexChanged
		{
			add { onSelectIndexChanged += value; }
			remove { onSelectIndexChanged -= value; }
		}

		private void comboBox_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// The event is raised only when someone has subscribed.
			if (onSelectIndexChanged != null)
			{
				this.onSelectIndexChanged(this, e);
			}
		}
		#endregion

		#region CMDbase Events (Undo, Redo, Show properties, Edit, Insert, Delete, Rename, Delete all, Select, Select all, Unselect all,  Extended, Remark flag )

		void IEditMenu.Cut()
		{
			this.Cut();
		}
		void IEditMenu.Copy()
		{
			this.Copy();
		}
		void IEditMenu.Paste()
		{
			this.Paste();
		}


		public void Rename()
		{

		}
		void IEditMenu.Delete()
		{
			

		}

		public void DeleteAll()
		{

		}

		void IEditMenu.Select()
		{

		}

		public void SelectAll()
		{

		}

		public void UnSelectAll()
		{

		}

		public void Extended()
		{

		}

		public void RemarkFlag()
		{

		}
		#endregion

		
		#region 使用されているリソースに後処理を実行します。
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		#endregion


		#region Visual Studio Custome Code Segment
		private void InitializeComponent()
		{
			this.comboBox = new System.Windows.Forms.ComboBox();
			this.comboContextMenu = new System.Windows.Forms.ContextMenu();
			this.menuCut = new System.Windows.Forms.MenuItem();
			this.menuCopy = new System.Windows.Forms.MenuItem();
			this.menuPaste = new System.Windows.Forms.MenuItem();
			this.SuspendLayout();
			// 
			// comboBox
			// 
			this.comboBox.ContextMenu = this.comboContextMenu;
			this.comboBox.Dock = System.Windows.Forms.DockStyle.Fill;
			this.comboBox.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.comboBox.Location = new System.Drawing.Point(0, 0);
			this.comboBox.Name = "comboBox";
			this.comboBox.RightToLeft = System.Windows.Forms.RightToLeft.No;
			this.comboBox.Size = new System.Drawing.Size(120, 22);
			this.comboBox.TabIndex = 0;
			// 
			// comboContextMenu
			// 
			this.comboContextMenu.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																							 this.menuCut,
																							 this.menuCopy,
																							 this.menuPaste});
			this.comboContextMenu.Popup += new System.EventHandler(this.comboContextMenu_Popup);
			// 
			// menuCut
			// 
			this.menuCut.Index = 0;
			this.menuCut.Text = "Cut";
			this.menuCut.Click += new System.EventHandler(this.menuCut_Click);
			// 
			// menuCopy
			// 
			this.menuCopy.Index = 1;
			this.menuCopy.Text = "Copy";
			this.menuCopy.Click += new System.EventHandler(this.menuCopy_Click);
			// 
			// menuPaste
			// 
			this.menuPaste.Index = 2;
			this.menuPaste.Text = "Paste";
			this.menuPaste.Click += new System.EventHandler(this.menuPaste_Click);
			// 
			// ComboBoxField
			// 
			this.Controls.Add(this.comboBox);
			this.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.Items = new object[0];
			this.Name = "ComboBoxField";
			this.Size = new System.Drawing.Size(120, 22);
			this.ResumeLayout(false);

		}
		#endregion

	}
}
