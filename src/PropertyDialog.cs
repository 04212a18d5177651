/*
 * Properties dialog that shows one of two panels stacked in the same place: per-item details
 * through propertyItemsUI or workspace totals through propertyWorkspaceItemsUI. Each Set…Property
 * method makes one panel visible, sets the window title, and forwards its values; the per-item
 * setters also turn the Type into a display name by indexing fileTypes through getFileType. The
 * Closing handler decides whether closing really closes or only hides.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace Agilent.BELDEREX.GuiModels {
	/// <summary>
	/// Summary description for PropertyDialog.
	/// </summary>
	public class PropertyDialog : AutoForm {

		/// <summary>
		/// Member order matches the entries of fileTypes; getFileType maps each member to its index
		/// there.
		/// </summary>
		public enum Type { Application, MyFavoriteGroup, MyFavorite, TestResults };

		#region Private/Windoes Form Designer generated code
        /// <summary>
        /// Display names read by index, so Application shows as "Test Definitions"; keep this array
        /// and getFileType in the same order.
        /// </summary>
        private string[] fileTypes = {"Test Definitions", "My Favorite Group", "My Favorite", "Test Results"};		
		#region Dispose
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing ) {
			if( disposing ) {
				if (components != null)
				components.Dispose();
			}
			base.Dispose( disposing );
		}
		#endregion 

		#region Windows Form Designer generated code
		/// <summary>
		/// This method is required for Windows Form designer support.
		/// Do not change the method contents inside the source code editor. The Forms designer might
		/// not be able to load this method if it was changed manually.
		/// </summary>
		private void InitializeComponent() {
			this.closeButton = new System.Windows.Forms.Button();
			this.panel1 = new System.Windows.Forms.Panel();
			this.propertyWorkspaceItemsUI = new Agilent.BELDEREX.GuiModels.PropertyWorkspaceItemsUI();
			this.propertyItemsUI = new Agilent.BELDEREX.GuiModels.PropertyItemsUI();
			this.panel1.SuspendLayout();
			this.SuspendLayout();
			// 
			// closeButton
			// 
			this.closeButton.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right));
			this.closeButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.closeButton.Location = new System.Drawing.Point(166, 407);
			this.closeButton.Name = "closeButton";
			this.closeButton.Size = new System.Drawing.Size(86, 24);
			this.closeButton.TabIndex = 0;
			this.closeButton.Text = "Close";
			this.closeButton.UseVisualStyleBackColor = true;
			this.closeButton.Click += new System.EventHandler(this.closeButton_Click);
			// 
			// panel1
			// 
			this.panel1.Controls.Add(this.propertyWorkspaceItemsUI);
			this.panel1.Controls.Add(this.propertyItemsUI);
			this.panel1.Location = new System.Drawing.Point(12, 12);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(395, 389);
			this.panel1.TabIndex = 2;
			// 
			// propertyWorkspaceItemsUI
			// 
			this.propertyWorkspaceItemsUI.BackColor = System.Drawing.Color.White;
			this.propertyWorkspaceItemsUI.Dock = System.Windows.Forms.DockStyle.Fill;
			this.propertyWorkspaceItemsUI.Location = new System.Drawing.Point(0, 0);
			this.propertyWorkspaceItemsUI.Name = "propertyWorkspaceItemsUI";
			this.propertyWorkspaceItemsUI.Size = new System.Drawing.Size(395, 389);
			this.propertyWorkspaceItemsUI.TabIndex = 1;
			// 
			// propertyItemsUI
			// 
			this.propertyItemsUI.BackColor = System.Drawing.Color.White;
			this.propertyItemsUI.Dock = System.Windows.Forms.DockStyle.Fill;
			this.propertyItemsUI.Location = new System.Drawing.Point(0, 0);
			this.propertyItemsUI.Name = "propertyItemsUI";
			this.propertyItemsUI.Size = new System.Drawing.Size(395, 389);
			this.propertyItemsUI.TabIndex = 0;
			// 
			// PropertyDialog
			// 
			this.AcceptButton = this.closeButton;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.closeButton;
			this.ClientSize = new System.Drawing.Size(419, 442);
			this.Controls.Add(this.panel1);
			this.Controls.Add(this.closeButton);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "PropertyDialog";
			this.ShowIcon = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
			this.Text = "Properties";
			this.panel1.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion Windows Form Designer generated code

		#region Instance Variables
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.Button closeButton;
		private System.Windows.Forms.Panel panel1;
		private PropertyWorkspaceItemsUI propertyWorkspaceItemsUI;
		private PropertyItemsUI propertyItemsUI;
		#endregion Instance Variables
		#endregion Private/Windoes Form Designer generated code

		#region Class Methods

		public PropertyDialog() {
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			// Wiring Closing here covers both the Close button and the window's own close request.
			this.Closing += new CancelEventHandler(PropertyDialog_Closing);
		}
		
		public void SetApplicationProperty(
			int testCount,
			string filename, 
			PropertyDialog.Type filetype, 
			long filesize, 
			long disksize, 
			DateTime datetime,
			string attribute) {

			// Both panels are docked to fill panel1, so only the one left visible can be seen.
			this.propertyItemsUI.Visible = true;
			this.propertyWorkspaceItemsUI.Visible = false;

			setDialogTitle(testCount, filename);
			int index = getFileType(filetype);
			propertyItemsUI.SetValue(
				testCount, filename, fileTypes[index], filesize, disksize, datetime, attribute);
		}
		
		public void SetMyFavoriteGroupProperty(
			int testCount,
			string filename, 
			PropertyDialog.Type filetype, 
			long filesize, 
			long disksize, 
			DateTime datetime,
			string attribute) {

			this.propertyItemsUI.Visible = true;
			this.propertyWorkspaceItemsUI.Visible = false;

			// Unlike the other per-item setters, this title ignores testCount and is always the
			// name followed by " Properties".
			this.Text = filename + " Properties";
			int index = getFileType(filetype);         
			propertyItemsUI.SetValue(
				testCount, filename, fileTypes[index], filesize, disksize, datetime, attribute);
		}
		
		public void SetMyFavoriteProperty(
			int testCount,
			string filename, 
			PropertyDialog.Type filetype, 
			long filesize, 
			long disksize, 
			DateTime datetime,
			string attribute) {

			this.propertyItemsUI.Visible = true;
			this.propertyWorkspaceItemsUI.Visible = false;

			setDialogTitle(testCount, filename);
			int index = getFileType(filetype);         
			propertyItemsUI.SetValue(
				testCount, filename, fileTypes[index], filesize, disksize, datetime, attribute);
		}

		public void SetTestResultsProperty(
			int testCount,
			string filename, 
			PropertyDialog.Type filetype, 
			long filesize, 
			long disksize, 
			DateTime datetime,
			string attribute) {

			this.propertyItemsUI.Visible = true;
			this.propertyWorkspaceItemsUI.Visible = false;

			setDialogTitle(testCount, filename);
			int index = getFileType(filetype);         
			propertyItemsUI.SetValue(
				testCount, filename, fileTypes[index], filesize, disksize, datetime, attribute);
		}


		/// <summary>
		/// The only setter that shows the workspace panel; its title is fixed rather than built
		/// from a name.
		/// </summary>
		public void SetWorkspaceProperty(
			string workspaceName,
			int appCount,
			int favoriteCount,
			int testResultCount,
			long fileSize, 
			long diskSize) {

			this.propertyItemsUI.Visible = false;
			this.propertyWorkspaceItemsUI.Visible = true;
			this.Text = "Workspace Properties";
			propertyWorkspaceItemsUI.SetValue(
				workspaceName, appCount, favoriteCount, testResultCount, fileSize, diskSize);
		}

		private void setDialogTitle(int testCount, string fileName) {
			// For a multi-item selection, e.g. testCount 3 and filename "a.txt", the title becomes
			// "a.txt, ... Properties"; a count of 1 or 0 gives "a.txt Properties".
			if(testCount > 1) {
				this.Text = fileName + ", ... Properties";
			} else {
				this.Text = fileName + " Properties";
			}
		}

		private int getFileType(PropertyDialog.Type fileType) {
			// A value outside the four members matches no case and falls back to index 0, the
			// "Test Definitions" entry.
			int index = 0;
			switch(fileType) {
				case Type.Application:
					index = 0;
					break;
				case Type.MyFavoriteGroup:
					index = 1;
					break;
				case Type.MyFavorite:
					index = 2;
					break;
				case Type.TestResults:
					index = 3;
					break;
			}
			return index;
		}

		/// <summary>
		/// Closing is cancelled and the form only hidden when it was shown with Show; shown with
		/// ShowDialog it closes for real, which re-enables the owner under Mono too, and Close does
		/// not dispose it. Either way the instance can be shown again; releasing it takes an explicit
		/// Dispose.
		/// </summary>
		private void PropertyDialog_Closing(object sender, CancelEventArgs e) {
			e.Cancel = !this.Modal;
			// Hiding happens in both cases; for a form shown with Show it is the only step that
			// takes it off screen.
			this.Visible  = false;
		}

		/// <summary>
		/// closeButton also carries DialogResult Cancel and is the CancelButton, so in a modal
		/// dialog a click or the Escape key ends ShowDialog with Cancel.
		/// </summary>
		private void closeButton_Click(object sender, System.EventArgs e) {
			// This goes through the Closing handler, so a dialog shown with Show is only hidden.
			this.Close();
		}

	}
}
#endregion Class Methods
