/*
 * A fixed-size dialog lists candidate objects in a checked list box, pre-checks those whose
 * descriptor name matches a selected object, and returns the checked ones after it closes. The
 * constructor builds and lays out every control, sizing the list and the window from the candidate
 * count. GetSelectedItems reads the check states back in candidate order.
 */
using System.Drawing;
using System.Windows.Forms;
using Agilent.BELDEREX.DataModels;

namespace Agilent.BELDEREX.GuiModels
{
	/// <summary>
	/// Dialog to select items from a checked list.
	/// </summary>
	public class ListedItemsSelector : AutoForm
	{
		private System.Windows.Forms.CheckedListBox checkedListBox1;
		private System.Windows.Forms.Button buttonOK;
		private System.Windows.Forms.Button buttonCancel;

		private object[] items;
		private object[] selectedItems;
		private int listBoxSizeX;
		private int listBoxSizeY;
		private int clientSizeX;
		private int clientSizeY;


		// constructor
		public ListedItemsSelector(object[] candidates, object[] selected)
		{
			// A null candidates or selected array is treated as empty; with no candidates the
			// dialog is titled with a no-items message.
			if(candidates == null) items = new object[0];
			else items = candidates;
			if(selected == null) selectedItems = new object[0];
			else selectedItems = selected;

			this.checkedListBox1 = new System.Windows.Forms.CheckedListBox();
			buttonOK = new System.Windows.Forms.Button();
			buttonCancel = new System.Windows.Forms.Button();
			this.SuspendLayout();

			// setting this.checkedListBox1
			this.checkedListBox1.Items.AddRange(items);
			// Every candidate and every selected entry is cast to IDescriptor, so all must
			// implement it. An item ends checked if any selected entry has the same name: the
			// inner loop marks it unchecked on each miss, and the break stops the loop once it is
			// checked.
			for(int i=0; i<items.Length; i++)
				for(int j=0; j<selectedItems.Length; j++)
				{
					if( ((BELDEREX.DataModels.IDescriptor)items[i]).Name == ((BELDEREX.DataModels.IDescriptor)selectedItems[j]).Name )
					{
						this.checkedListBox1.SetItemCheckState(i, CheckState.Checked);
						break;
					}
					this.checkedListBox1.SetItemCheckState(i, CheckState.Unchecked);
				}

			this.listBoxSizeX = 268;		// this value does not depends on the number of items.
			// The height is 16 pixels per item plus 20, capped at 350 beyond 20 items. For 5 items
			// it is 100, so the client area is 180 high and both buttons sit at y = 130.
			this.listBoxSizeY = (items.Length>20)
				? 350
				: 16*items.Length+20;
			this.clientSizeX = 300;
			this.clientSizeY = this.listBoxSizeY + 80;

			this.checkedListBox1.Font = new Font("Tahoma", 9, FontStyle.Regular, GraphicsUnit.Point, ((byte)(128)));
			this.checkedListBox1.Location = new Point(16, 16);
			this.checkedListBox1.Name = "checkedListBox1";
			this.checkedListBox1.Size = new System.Drawing.Size(this.listBoxSizeX, this.listBoxSizeY);
			this.checkedListBox1.CheckOnClick = true;
			this.checkedListBox1.BackColor = System.Drawing.SystemColors.Control;
			this.checkedListBox1.TabIndex = 0;

			// setting this.buttonOK
			this.buttonOK.Font = new System.Drawing.Font("Tahoma", 9, FontStyle.Regular, GraphicsUnit.Point, ((byte)(128)));
			// OK sits 85 pixels left of the centre line and Cancel 10 pixels right of it; each is
			// 75 wide, leaving a 20-pixel gap.
			this.buttonOK.Location = new System.Drawing.Point(this.clientSizeX/2 - 85, this.clientSizeY - 50);
			this.buttonOK.Size = new System.Drawing.Size(75, 25);
			this.buttonOK.Name = "buttonOK";
			// Tab indexes follow the item count, so OK and Cancel come after the list box when it
			// has items.
			this.buttonOK.TabIndex = (items.Length==0) ? 0 : items.Length;
			this.buttonOK.Text = "OK";
			this.buttonOK.DialogResult = DialogResult.OK;
			this.AcceptButton = this.buttonOK;
			this.Controls.Add(this.buttonOK);

			// setting this.buttonCancel
			this.buttonCancel.Font = new System.Drawing.Font("Tahoma", 9, FontStyle.Regular, GraphicsUnit.Point, ((byte)(128)));
			this.buttonCancel.Location = new System.Drawing.Point(this.clientSizeX/2 + 10, this.clientSizeY - 50);
			this.buttonCancel.Size = new System.Drawing.Size(75, 25);
			this.buttonCancel.Name = "buttonCancel";
			this.buttonCancel.TabIndex = (items.Length==0) ? 1 : items.Length+1;
			this.buttonCancel.Text = "Cancel";
			this.buttonCancel.DialogResult = DialogResult.Cancel;
			this.CancelButton = this.buttonCancel;
			this.Controls.Add(this.buttonCancel);

			// setting this
			this.ControlBox = false;
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.ShowInTaskbar = false;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 11);
			this.ClientSize = new Size(this.clientSizeX, this.clientSizeY);
			this.Controls.Add(this.buttonCancel);
			this.Controls.Add(this.buttonOK);
			this.Controls.Add(this.checkedListBox1);
			this.Name = "ListedItemsSelector";
			this.Text = (items.Length==0) ? "There are no items to select." : "Select";
			this.StartPosition = FormStartPosition.CenterScreen;
			this.ResumeLayout(false);
		}

		private void InitializeComponent() 
		{
			this.AutoScaleBaseSize = new System.Drawing.Size(6, 15);
			this.ClientSize = new System.Drawing.Size(292, 266);
			this.Font = new System.Drawing.Font("Tahoma", 9, FontStyle.Regular, GraphicsUnit.Point, ((byte)(128)));
			this.Name = "ListedItemsSelector";
		}


		/// <summary>
		/// Counts the checked items first to size the array, then fills it in a second pass,
		/// keeping candidate order; the result is an empty array when nothing is checked.
		/// </summary>
		public object[] GetSelectedItems()
		{
			int j = 0;
			for(int i=0; i<items.Length; i++)
				if(this.checkedListBox1.GetItemCheckState(i) == CheckState.Checked) j++;
			object[] ret = new object[j];
			j=0;
			for(int i=0; i<items.Length; i++)
				if(this.checkedListBox1.GetItemCheckState(i) == CheckState.Checked) ret[j++] = items[i];
			return ret;
		}
	}
}
