/*
 * A modal selection dialog that shows one check box per item, with OK and Cancel buttons. A box
 * starts checked when its item equals any of the given selected items. The constructor builds and
 * lays out every control itself in a near-square grid filled column by column. GetSelectedItems
 * later reads the check boxes back into the items they stand for, in item order.
 */
using System;
using System.Drawing;
using System.ComponentModel;

namespace Agilent.BELDEREX.GuiModels
{
	/// <summary>
	/// Summary description for MultiItemSelector.
	/// </summary>
	public class MultiItemSelector : AutoForm
	{
		private System.Windows.Forms.Button buttonOK;
		private System.Windows.Forms.Button buttonCancel;
		private System.Windows.Forms.CheckBox[] checkBoxes;
		private object[] items;
		private object[] selectedItems;
		private int vertical;
		private int horizontal;
		private int clientSizeX;
		private int clientSizeY;
	
		public MultiItemSelector(object[] items, object[] selectedItems)
		{
			if( items == null )
				throw new ArgumentNullException();
			this.items = items;
			if( selectedItems == null )
				this.selectedItems = new object[0];
			else
				this.selectedItems = selectedItems;
			this.checkBoxes = new System.Windows.Forms.CheckBox[items.Length];
			int i;
			for( i=0; i<items.Length; i++ )
				this.checkBoxes[i] = new System.Windows.Forms.CheckBox();
			// Set up the delivered states.
			int j,k;
			// A box ends up checked exactly when some selected item Equals its item. With no
			// selected items the inner loop never runs, and the box keeps its unchecked default.
			for( j=0; j<items.Length; j++ )
			{
				for( k=0; k<this.selectedItems.Length; k++ )
				{
					if( items[j].Equals(this.selectedItems[k]) )
					{
						this.checkBoxes[j].Checked = true;
						break;
					}
					else
						this.checkBoxes[j].Checked = false;
				}
			}
			this.buttonOK = new System.Windows.Forms.Button();
			this.buttonCancel = new System.Windows.Forms.Button();
			this.SuspendLayout();
		
			// Design the dialog.
			double doubleVertical = Math.Sqrt(items.Length);
			// Rows are the ceiling of the square root of the item count, and columns are the
			// ceiling of count over rows. For 10 items the root is about 3.16, giving 4 rows and 3
			// columns.
			this.vertical = doubleVertical % 1 == 0 ? (int)doubleVertical : (int)(doubleVertical+1);
			this.horizontal = items.Length % this.vertical == 0 ? items.Length / this.vertical : items.Length / this.vertical + 1;
			// Up to three columns use a fixed width of 180. Wider grids end exactly at the last
			// column's right edge: 4 columns give 16 + 3*60 + 50 = 246. Height adds 32 for margins
			// and 40 for the button row, so 4 rows give 136.
			this.clientSizeX = this.horizontal <= 3 ? 180 : (this.horizontal-1)*60 + 16 + 50;
			this.clientSizeY = this.vertical*16 + 32 + 40;
			// Locate check boxes.
			for( int l=0; l<items.Length; l++ )
			{
				this.checkBoxes[l].Font = new Font("MS UI Gothic", 11f, FontStyle.Regular, GraphicsUnit.Point, ((Byte)(128)));
				// Placement is column-major: item 5 of a 4-row grid lands in column 1, row 1, at
				// (76, 32).
				int x = 16 + l/this.vertical*60;
				int y = 16 + l%this.vertical*16;
				this.checkBoxes[l].Location = new Point(x,y);
				this.checkBoxes[l].Size = new Size(50,16);
				this.checkBoxes[l].TabIndex = l;
				this.checkBoxes[l].Text = items[l].ToString();
				this.Controls.Add(this.checkBoxes[l]);
			}
			// Locate OK button.
			this.buttonOK.Font = new Font("MS UI Gothic", 11f, FontStyle.Regular, GraphicsUnit.Point, ((Byte)(128)));
			// The buttons sit 10 pixels either side of the horizontal centre, 40 above the bottom.
			// With a width of 180, OK is at x 5 and Cancel at x 100.
			this.buttonOK.Location = new Point(this.clientSizeX/2 - 75 - 10, this.clientSizeY - 40);
			this.buttonOK.Size = new Size(75,25);
			this.buttonOK.Name = "buttonOK";
			this.buttonOK.TabIndex = items.Length;
			this.buttonOK.Text = "OK";
			// With DialogResult set, a click closes a modally shown dialog with that result.
			// AcceptButton and CancelButton also map Enter and Escape to the two buttons.
			this.buttonOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.AcceptButton = this.buttonOK;
			this.Controls.Add(this.buttonOK);
			// Locate Cancel button.
			this.buttonCancel.Font = new Font("MS UI Gothic", 11f, FontStyle.Regular, GraphicsUnit.Point, ((Byte)(128)));
			this.buttonCancel.Location = new Point(this.clientSizeX/2 + 10, this.clientSizeY - 40);
			this.buttonCancel.Size = new Size(75,25);
			this.buttonCancel.Name = "buttonCancel";
			this.buttonCancel.TabIndex = items.Length + 1;
			this.buttonCancel.Text = "Cancel";
			this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.CancelButton = this.buttonCancel;
			this.Controls.Add(this.buttonCancel);
			//
			this.ControlBox = false;
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.ShowInTaskbar = false;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 11);
			this.ClientSize = new System.Drawing.Size(this.clientSizeX, this.clientSizeY);
			this.Name = "MultiItemSelector";
			this.Text = "Select";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.ResumeLayout(false);
		}
		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent() {
			this.AutoScaleBaseSize = new System.Drawing.Size(6, 15);
			this.ClientSize = new System.Drawing.Size(292, 266);
			this.Font = new System.Drawing.Font("Tahoma", 9f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(128)));
			this.Name = "MultiItemSelector";
		}
		#endregion

		public object[] GetSelectedItems() {
			// Count the number of selected items.
			int number = 0;
			for( int i=0; i<this.checkBoxes.Length; i++ ) {
				if( this.checkBoxes[i].Checked )
					number++;
			}
			// Create the method response.
			object[] selectedItems = new object[number];
			number = 0;
			// A second pass fills the exactly sized array, keeping item order. The result reflects
			// the check boxes at call time.
			for( int i=0; i<this.checkBoxes.Length; i++ ) {
				if( this.checkBoxes[i].Checked )
					selectedItems[number++] = this.items[i];
			}
			return selectedItems;
		}
	}
}
