/*
 * Extends TextBoxField with a narrow panel docked right that holds the OSK button. The constructor
 * lays out the controls, takes the button image from StringFieldTraits, and creates the
 * coordinator bound to this control, which callers reach through Coordinator. A button click goes
 * to ButtonClick subscribers.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Agilent.BELDEREX.GuiModels
{
	/// <summary>
	/// Text box for a string value with an OSK (on screen keyboard) button, driven by its
	/// StringTextFieldCoordinator.
	/// </summary>
	public class TextBoxStringField : TextBoxField
	{
		// required
		private System.ComponentModel.IContainer components = null;
		protected System.Windows.Forms.Panel panel;
		protected System.Windows.Forms.Button oskButton;

		private StringTextFieldCoordinator coordinator;
		/// <summary>
		/// Starts as TextFieldBase.Fallback, so it is never null: removing every handler added
		/// through ButtonClick still leaves Fallback, and the click handler calls it without a
		/// check.
		/// </summary>
		private EventHandler onButtonClicked;

		protected override void Dispose( bool disposing )
		{
			if( disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose( disposing );
		}

		#region WindowsFormsDesigner
		private void InitializeComponent()
		{
			this.panel = new System.Windows.Forms.Panel();
			this.oskButton = new System.Windows.Forms.Button();
			this.panel.SuspendLayout();
			this.SuspendLayout();
			// 
			// textBox
			// 
			this.textBox.Anchor=((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top|System.Windows.Forms.AnchorStyles.Bottom)|System.Windows.Forms.AnchorStyles.Left)|System.Windows.Forms.AnchorStyles.Right));
			this.textBox.Dock=System.Windows.Forms.DockStyle.None;
			this.textBox.Font=new System.Drawing.Font("Tahoma", 9F);
			this.textBox.Size=new System.Drawing.Size(103, 22);
			// 
			// panel
			// 
			this.panel.Controls.Add(this.oskButton);
			this.panel.Dock=System.Windows.Forms.DockStyle.Right;
			this.panel.Location=new System.Drawing.Point(101, 0);
			this.panel.Name="panel";
			this.panel.Size=new System.Drawing.Size(19, 24);
			this.panel.TabIndex=1;
			this.panel.Paint+=new System.Windows.Forms.PaintEventHandler(this.panel_Paint);
			// 
			// oskButton
			// 
			this.oskButton.BackColor=System.Drawing.SystemColors.Control;
			this.oskButton.ImageAlign=System.Drawing.ContentAlignment.BottomRight;
			this.oskButton.Location=new System.Drawing.Point(1, 2);
			this.oskButton.Name="oskButton";
			this.oskButton.Size=new System.Drawing.Size(16, 18);
			this.oskButton.TabIndex=1;
			this.oskButton.TabStop=false;
			this.oskButton.UseVisualStyleBackColor=false;
			this.oskButton.Click+=new System.EventHandler(this.oskButton_Click);
			// 
			// TextBoxStringField
			// 
			this.Controls.Add(this.panel);
			this.Name="TextBoxStringField";
			this.Size=new System.Drawing.Size(120, 24);
			this.Controls.SetChildIndex(this.panel, 0);
			this.Controls.SetChildIndex(this.textBox, 0);
			this.panel.ResumeLayout(false);
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion

		/// <summary>
		/// Construct an instance.
		/// </summary>
		public TextBoxStringField() : base()
		{
			// ビルトイン
			InitializeComponent();
			// Puts the panel back at the front of the child order, ahead of the text box that
			// InitializeComponent put there last.
			this.Controls.SetChildIndex(panel, 0);

			// The traits image is set here, so a subclass's designer code can replace it.
			StringFieldTraits TraitInstance=new StringFieldTraits();
			oskButton.Image=TraitInstance.Image;
			oskButton.ImageAlign=TraitInstance.ImageAlign;

			// アプリケーション固有
			onButtonClicked=new EventHandler(TextFieldBase.Fallback);
			coordinator=new StringTextFieldCoordinator(this);
		}

		/// <summary>
		/// Handler for the OSK button.
		/// </summary>
		public event System.EventHandler ButtonClick
		{
			add
			{
				onButtonClicked+=value;
			}
			remove
			{
				onButtonClicked-=value;
			}
		}

		/// <summary>
		/// Coordinator interface for the external class.
		/// </summary>
		public IStringTextFieldCoordinator Coordinator
		{
			get
			{
				return coordinator;
			}
		}

		/// <summary>
		/// Paint for panel.
		/// </summary>
		protected virtual void panel_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
		{
			DrawButtonBevel(e.Graphics);
		}

		private void oskButton_Click(object sender, System.EventArgs e)
		{
			// Passes this field, not the button, as the sender; Fallback runs along with any added
			// handlers.
			onButtonClicked(this, e);
		}
	}
}
