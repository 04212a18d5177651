/*
 * Wraps a combo box and a small button docked to its right into one multi-selection field. The
 * combo box's focus, selection, validation and key events are raised again through the base
 * class's notification methods, with this field as the sender. The base class reaches the combo
 * box through the SetText, SetItems, SetSelectedIndex, SetHighlight and FocusField overrides.
 * Enter moves focus onward instead of reaching listeners, and clipboard editing works on the combo
 * box's selected text. Only the button's size and position are set here; no click handler is
 * attached to it.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace Agilent.BELDEREX.GuiModels
{
	/// <summary>
	/// Summary description for ButtonedComboBoxField.
	/// </summary>
	public class ButtonedComboBoxField : MultiSelectionFieldBase ,IEditMenu
	{
		private System.ComponentModel.IContainer components;
		protected System.Windows.Forms.ComboBox comboBox;
		protected System.Windows.Forms.Button button;
		protected System.Windows.Forms.ToolTip toolTip1;

		public ButtonedComboBoxField()
		{
			InitializeComponent();

			// Handlers are attached only after InitializeComponent, because the combo box does not
			// exist before it runs.
			this.comboBox.GotFocus		+= new EventHandler(this.comboBox_GotFocus);
			this.comboBox.LostFocus		+= new EventHandler(this.comboBox_LostFocus);
			this.comboBox.SelectedIndexChanged += new EventHandler(this.comboBox_SelectionChanged);
			this.comboBox.Validating	+= new CancelEventHandler(this.comboBox_Validating);
			this.comboBox.KeyPress		+= new KeyPressEventHandler(this.comboBox_KeyPressed);
			
			this.Items = new object[] {};
		}

		#region Public Properties...
		public Font Font
		{
			get
			{
				return this.comboBox.Font;
			}

			set
			{
				this.comboBox.Font = value;
			}
		}

		public Color BackColor		
		{
			get
			{
				return this.comboBox.BackColor;
			}

			set
			{
				this.comboBox.BackColor = value;
			}
		}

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

		public override bool Focused
		{
			get
			{
				return this.comboBox.Focused;
			}
		}
		#endregion

		#region Public Methods
		public override void ValidateValue()
		{
			// Moving focus away from the combo box is what lets its Validating event fire, which
			// comboBox_Validating then forwards; an unfocused field is left alone.
			if (this.Focused)
			{
				this.FocusNext();
			}
		}
		
		public override void ChangeSelectedItem(int step)
		{
			// Moves the selection by step and clamps it to the list. With 5 items at index 3, step
			// 4 gives 7, which is clamped to 4; at index 2, step -5 gives -3, which is clamped to
			// 0. Nothing changes and nothing is highlighted when the selection is already at the
			// end it is moving toward. On an empty list with no selection, -1 equals Count - 1, so
			// a forward step does nothing.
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
		#endregion

		#region Implementation of MultiSelectionFieldBase
		protected override void SetText(string text)
		{
			this.comboBox.Text = text;
		}

		protected override void SetItems(object[] items)
		{
			// The null check lets this run before InitializeComponent has created the combo box.
			if (this.comboBox != null)
			{
				this.comboBox.Items.Clear();
				// Null items leave the list cleared.
				if (items != null)
				{
					this.comboBox.Items.AddRange(items);
				}
			}
		}

		protected override void SetSelectedIndex(int index)
		{
			this.comboBox.SelectedIndex = index;
		}

		protected override void SetHighlight()
		{
			this.comboBox.SelectAll();
		}

		protected override bool FocusField()
		{
			return this.comboBox.Focus();
		}
		#endregion

		private void FocusNext()
		{
			// Moves forward to the next tab stop in the top-level control, searching nested
			// containers and wrapping around at the end.
			this.TopLevelControl.SelectNextControl(this.comboBox, true, true, true, true);
		}

		#region Overrides
		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad(e);

			TextFieldTraits traits = new TextFieldTraits();
			traits.ApplyTo(this.comboBox);
		}

		#endregion

		#region Event Handling...
		private void comboBox_GotFocus(object sender, System.EventArgs e)
		{
			this.onFocusEntered(this, e);
		}

		private void comboBox_LostFocus(object sender, System.EventArgs e)
		{
			this.onFocusLeft(this, e);
		}

		private void comboBox_SelectionChanged(object sender, System.EventArgs e)
		{
			this.onSelectionChanged(this, e);
		}

		private void comboBox_Validating(object sender, CancelEventArgs e)
		{
			this.onValueValidating(this, e);
		}

		private void comboBox_KeyPressed(object sender, KeyPressEventArgs e)
		{
			// intercept return key.
			if (e.KeyChar == (char) Keys.Return)
			{
				this.FocusNext();
				e.Handled = true;
				return;
			}

			this.onKeyPress(this, e);
		}

		#endregion

		public void Cut()
		{
			// Cut copies the selected text to the clipboard and then clears it.
			this.Copy();
			this.Delete();
		}

		public void Copy()
		{
			// An empty selection leaves the clipboard unchanged.
			if (comboBox.SelectedText != "")
			{
				Clipboard.SetDataObject(this.comboBox.SelectedText);
			}
		}

		public void Paste()
		{
			IDataObject data = Clipboard.GetDataObject();
			if (data.GetDataPresent(DataFormats.Text))
			{
				// The clipboard text replaces the current selection, or is inserted at the caret
				// when nothing is selected.
				this.comboBox.SelectedText = (string)data.GetData(DataFormats.Text);
			}

		}

		public void Delete()
		{
			comboBox.SelectedText = "";
		}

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


		#region Visual Studio Custome Code Segment
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.comboBox = new System.Windows.Forms.ComboBox();
			this.button = new System.Windows.Forms.Button();
			this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
			this.SuspendLayout();
			// 
			// comboBox
			// 
			this.comboBox.Dock = System.Windows.Forms.DockStyle.Fill;
			this.comboBox.Font = new System.Drawing.Font("MS UI Gothic", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(128)));
			this.comboBox.Location = new System.Drawing.Point(0, 0);
			this.comboBox.Name = "comboBox";
			this.comboBox.Size = new System.Drawing.Size(120, 23);
			this.comboBox.TabIndex = 0;
			// 
			// button
			// 
			this.button.Dock = System.Windows.Forms.DockStyle.Right;
			this.button.Location = new System.Drawing.Point(120, 0);
			this.button.Name = "button";
			this.button.Size = new System.Drawing.Size(20, 20);
			this.button.TabIndex = 0;
			this.button.TabStop = false;
			// 
			// toolTip1
			// 
			this.toolTip1.AutomaticDelay = 100;
			this.toolTip1.AutoPopDelay = 5000;
			this.toolTip1.InitialDelay = 100;
			this.toolTip1.ReshowDelay = 20;
			// 
			// ButtonedComboBoxField
			// 
			this.Controls.Add(this.comboBox);
			this.Controls.Add(this.button);
			this.Items = new object[0];
			this.Name = "ButtonedComboBoxField";
			this.SelectedItems = new object[] {
				""};
			this.Size = new System.Drawing.Size(140, 20);
			this.ResumeLayout(false);

		}
		#endregion
	}
}
