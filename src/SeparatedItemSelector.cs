/*
 * Dialog that splits items into an unselected list and a selected list. The user can move entries
 * between the lists or type new entries into the selected one. The constructor partitions the
 * given arrays, and the list selection handlers keep only one move direction enabled at a time.
 * Typed text already present in either list is rejected through the messenger. Results come back
 * as display strings read from the selected list, and OK and Cancel close the dialog through their
 * DialogResult.
 */
using System;
using System.Windows.Forms;
using System.Data;
using System.Drawing;
using Agilent.BELDEREX.DataModels;

namespace Agilent.BELDEREX.GuiModels
{
	/// <summary>
	/// Summary description for SeparatedItemSelector.
	/// </summary>
	public class SeparatedItemSelector : AutoForm, IMessaging
	{
		// Member Fields
		private System.ComponentModel.Container components;

		// Member Controls
		private System.Windows.Forms.Button selectButton;
		private System.Windows.Forms.Button unSelectButton;
		private System.Windows.Forms.Button okButton;
		private System.Windows.Forms.Button cancelButton;
		private System.Windows.Forms.Button addButton;
		private System.Windows.Forms.Label unselectLabel;
		private System.Windows.Forms.Label selectLabel;
		private System.Windows.Forms.GroupBox addGroupBox;
		private System.Windows.Forms.ListView unSelectListView;
		private System.Windows.Forms.ListView selectListView;
		private Agilent.BELDEREX.GuiModels.TextBoxStringField addTextBox;

		private object[] items;
		private object[] selectedItems;
		private string addText = string.Empty;
		private IMessenger messenger;

		protected override void Dispose( bool disposing )
		{
			if( disposing ) {
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		/// <summary>
		/// Places two list views on either side of the move buttons, with the add box below them.
		/// OK and Cancel are also set as the form's accept and cancel buttons.
		/// </summary>
		private void InitializeComponent()
		{
			this.selectButton = new System.Windows.Forms.Button();
			this.unSelectButton = new System.Windows.Forms.Button();
			this.okButton = new System.Windows.Forms.Button();
			this.cancelButton = new System.Windows.Forms.Button();
			this.addButton = new System.Windows.Forms.Button();
			this.unselectLabel = new System.Windows.Forms.Label();
			this.selectLabel = new System.Windows.Forms.Label();
			this.addGroupBox = new System.Windows.Forms.GroupBox();
			this.addTextBox = new Agilent.BELDEREX.GuiModels.TextBoxStringField();
			this.unSelectListView = new System.Windows.Forms.ListView();
			this.selectListView = new System.Windows.Forms.ListView();
			this.addGroupBox.SuspendLayout();
			this.SuspendLayout();
			// 
			// selectButton
			// 
			this.selectButton.Name = "selectButton";
			this.selectButton.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.selectButton.Location = new System.Drawing.Point(190, 101);
			this.selectButton.Size = new System.Drawing.Size(86, 32);
			this.selectButton.TabIndex = 2;
			this.selectButton.Text = "Add  >>";
			this.selectButton.Click += new System.EventHandler(this.selectButton_Click);
			// 
			// unSelectButton
			// 
			this.unSelectButton.Name = "unSelectButton";
			this.unSelectButton.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.unSelectButton.Location = new System.Drawing.Point(190, 160);
			this.unSelectButton.Size = new System.Drawing.Size(86, 32);
			this.unSelectButton.TabIndex = 3;
			this.unSelectButton.Text = "<< Remove ";
			this.unSelectButton.Click += new System.EventHandler(this.unSelectButton_Click);
			// 
			// okButton
			// 
			this.okButton.Name = "okButton";
			this.okButton.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.okButton.Location = new System.Drawing.Point(259, 368);
			this.okButton.Size = new System.Drawing.Size(86, 24);
			this.okButton.TabIndex = 7;
			this.okButton.Text = "OK";
			this.okButton.DialogResult = System.Windows.Forms.DialogResult.OK;
			// 
			// cancelButton
			// 
			this.cancelButton.Name = "cancelButton";
			this.cancelButton.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.cancelButton.Location = new System.Drawing.Point(351, 368);
			this.cancelButton.Size = new System.Drawing.Size(86, 24);
			this.cancelButton.TabIndex = 8;
			this.cancelButton.Text = "Cancel";
			this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			// 
			// addButton
			// 
			this.addButton.Name = "addButton";
			this.addButton.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.addButton.Location = new System.Drawing.Point(168, 28);
			this.addButton.Size = new System.Drawing.Size(86, 24);
			this.addButton.TabIndex = 6;
			this.addButton.Text = "Add";
			this.addButton.Click += new System.EventHandler(this.addButton_Click);
			// 
			// unselectLabel
			// 
			this.unselectLabel.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(128)));
			this.unselectLabel.Location = new System.Drawing.Point(23, 24);
			this.unselectLabel.Name = "unselectLabel";
			this.unselectLabel.Size = new System.Drawing.Size(144, 16);
			this.unselectLabel.TabIndex = 7;
			this.unselectLabel.Text = "Unselected :";
			// 
			// selectLabel
			// 
			this.selectLabel.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(128)));
			this.selectLabel.Location = new System.Drawing.Point(282, 24);
			this.selectLabel.Name = "selectLabel";
			this.selectLabel.Size = new System.Drawing.Size(144, 16);
			this.selectLabel.TabIndex = 8;
			this.selectLabel.Text = "Selected :";
			// 
			// addGroupBox
			// 
			this.addGroupBox.Name = "addGroupBox";
			this.addGroupBox.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.addGroupBox.Location = new System.Drawing.Point(183, 281);
			this.addGroupBox.Size = new System.Drawing.Size(262, 67);
			this.addGroupBox.TabIndex = 4;
			this.addGroupBox.TabStop = false;
			this.addGroupBox.Text = "User Defined";
			this.addGroupBox.Controls.Add(this.addTextBox);
			this.addGroupBox.Controls.Add(this.addButton);
			// 
			// addTextBox
			// 
			this.addTextBox.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.addTextBox.Location = new System.Drawing.Point(8, 30);
			this.addTextBox.Name = "addTextBox";
			this.addTextBox.ReadOnly = false;
			this.addTextBox.Size = new System.Drawing.Size(154, 22);
			this.addTextBox.TabIndex = 5;
			this.addTextBox.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));

			// 
			// unSelectListView
			// 
			this.unSelectListView.Name = "unSelectListView";
			this.unSelectListView.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.unSelectListView.FullRowSelect = true;
			this.unSelectListView.Location = new System.Drawing.Point(24, 50);
			this.unSelectListView.Size = new System.Drawing.Size(160, 214);
			this.unSelectListView.TabIndex = 1;
			this.unSelectListView.UseCompatibleStateImageBehavior = false;
			this.unSelectListView.View = System.Windows.Forms.View.SmallIcon;
			this.unSelectListView.SelectedIndexChanged += new EventHandler(this.unSelectListView_SelectedIndexChanged);
			// 
			// selectListView
			// 
			this.selectListView.Name = "selectListView";
			this.selectListView.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.selectListView.FullRowSelect = true;
			this.selectListView.Location = new System.Drawing.Point(285, 50);
			this.selectListView.Size = new System.Drawing.Size(160, 214);
			this.selectListView.TabIndex = 4;
			this.selectListView.UseCompatibleStateImageBehavior = false;
			this.selectListView.View = System.Windows.Forms.View.SmallIcon;
			this.selectListView.SelectedIndexChanged += new EventHandler(this.selectListView_SelectedIndexChanged);
			// 
			// SeparatedItemSelector
			// 
			this.AcceptButton = this.okButton;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 12);
			this.CancelButton = this.cancelButton;
			this.ClientSize = new System.Drawing.Size(464, 405);
			this.ControlBox = false;
			this.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(128)));
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "SeparatedItemSelector";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Multi Select";
			this.Controls.AddRange( new System.Windows.Forms.Control[] {
																		   this.selectListView, 
																		   this.unSelectListView, 
																		   this.addGroupBox, 
																		   this.selectLabel, 
																		   this.unselectLabel, 
																		   this.cancelButton, 
																		   this.okButton, 
																		   this.unSelectButton, 
																		   this.selectButton } );
			this.addGroupBox.ResumeLayout(false);
			this.ResumeLayout(false);
		}

		/// <summary>
		/// Items found in selected (by Equals) go to the right-hand list and the rest to the left;
		/// selected entries that are no candidates follow them on the right; null arrays count as empty.
		/// </summary>
		public SeparatedItemSelector(object[] candidates, object[] selected)
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			// Constructor
			this.items = candidates == null ? new object[0] : candidates;
			this.selectedItems = selected == null ? new object[0] : selected;

			for( int i = 0; i < this.items.Length; i++ ) {
				// Example: candidates {A, B, C} and selected {B, D} put A and C on the left and B
				// on the right, and the next loop adds D after B. Array.IndexOf matches items with
				// Equals.
				if( Array.IndexOf( this.selectedItems, this.items[i] ) >= 0 ) {
					this.selectListView.Items.Add( this.items[i].ToString() );
				}
				else {
					this.unSelectListView.Items.Add( this.items[i].ToString() );
				}
			}
			for( int i = 0; i < this.selectedItems.Length; i++ ) {
				if( Array.IndexOf( this.items, this.selectedItems[i] ) < 0 ) this.selectListView.Items.Add( this.selectedItems[i].ToString() );
			}

			// All three buttons start disabled until a list selection or text in the add box
			// enables them.
			this.addButton.Enabled        = false;
			this.selectButton.Enabled     = false;
			this.unSelectButton.Enabled   = false;

			this.addTextBox.TextChanged += new EventHandler( this.addTextBox_TextChanged );

			this.addTextBox.MouseDown   += new MouseEventHandler( this.addTextBox_MouseDown );
			this.addTextBox.KeyDown     += new KeyEventHandler( this.addTextBox_KeyDown );

			// The text field's proxy reads and writes addText through these two methods.
			this.addTextBox.Coordinator.Proxy = new StringProxy( new StringProxy.SetValueMethod( this.SetAddTextValue ), new StringProxy.GetValueMethod( this.GetAddTextValue ), null, null, null );

			// Duplicate notices go through a MessageDialog unless SetMessenger replaces it.
			this.messenger = new MessageDialog();

		}

		public void SetMessenger( IMessenger messenger )
		{
			this.messenger = messenger;
		}

		public object[] GetSelectedItems()
		{
			// Returns the display text of each right-hand entry, in list order, as strings and not
			// as the objects passed to the constructor.
			object[] selecteds = new object[this.selectListView.Items.Count];
			for( int i = 0; i < this.selectListView.Items.Count; i++ ) {
				selecteds[i] = this.selectListView.Items[i].Text;
			}
			return selecteds;
		}

		/// <param name="text">The String to be searched for.</param>
		private bool ContainsInItems( string text )
		{
			// Exact, case-sensitive comparison against the text of every entry in both lists.
			foreach( ListViewItem item in this.selectListView.Items ) {
				if( text == item.Text ) return true;
			}
			foreach( ListViewItem item in this.unSelectListView.Items ) {
				if( text == item.Text ) return true;
			}

			return false;
		}


		private void selectButton_Click(object sender, System.EventArgs e)
		{
			// Moved items keep their text; clearing Selected stops them from appearing highlighted
			// in their new list.
			foreach( ListViewItem item in this.unSelectListView.SelectedItems ) {
				this.unSelectListView.Items.Remove( item );
				this.selectListView.Items.Add( item );
				item.Selected = false;
			}
			this.selectButton.Enabled = false;
		}

		private void unSelectButton_Click(object sender, System.EventArgs e)
		{
			foreach( ListViewItem item in this.selectListView.SelectedItems ) {
				this.selectListView.Items.Remove( item );
				this.unSelectListView.Items.Add( item );
				item.Selected = false;
			}
			this.unSelectButton.Enabled = false;
		}

		private void selectListView_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			this.selectButton.Enabled   = false;
			// A selection change in the right list disables the Add >> button, and the left list's
			// handler does the mirror image, so only one move direction is enabled at once.
			this.unSelectButton.Enabled = this.selectListView.SelectedIndices.Count > 0;
		}

		private void unSelectListView_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			this.selectButton.Enabled   = this.unSelectListView.SelectedIndices.Count > 0;
			this.unSelectButton.Enabled = false;
		}

		private void addButton_Click(object sender, System.EventArgs e)
		{
			// Add
			string text = this.addTextBox.Text;
			if( this.ContainsInItems( text ) ) {
				// Duplicate text is reported and not added. In both cases the box is cleared,
				// which raises TextChanged and disables Add again.
				this.messenger.Notify( new DuplicateNameException( text ) );
			}
			else {
				this.selectListView.Items.Add( text );
			}

			this.addTextBox.Text = string.Empty;
		}

		private void addTextBox_TextChanged(object sender, EventArgs e)
		{
			// Whitespace-only text leaves Add disabled, but non-blank text is added exactly as
			// typed, without trimming.
			this.addButton.Enabled = this.addTextBox.Text.Trim().Length > 0;
		}

		private void addTextBox_MouseDown(object sender, MouseEventArgs e)
		{
			// Clicking into the add box disables both move buttons until a list selection changes
			// again.
			this.selectButton.Enabled   = false;
			this.unSelectButton.Enabled = false;
		}

		private void addTextBox_KeyDown(object sender, KeyEventArgs e)
		{
			// Enter takes the same path as pressing Add.
			if( e.KeyCode == Keys.Return ) this.addButton.PerformClick();
		}

		private void SetAddTextValue( string text )
		{
			// Backing store used only by the proxy; addButton_Click reads the text box directly.
			this.addText = text;
		}

		private string GetAddTextValue()
		{
			return this.addText;
		}
	}
}
