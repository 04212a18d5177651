/*
 * Shows a read-only text box with a keypad button docked on its right; the button starts disabled
 * and no Click handler is attached in this class. The constructor builds the layout and then
 * creates a coordinator around this field, which is handed out through Coordinator and disposed
 * together with the control. The mouse wheel moves the caret one position at a time. OnLoad
 * replaces the button's image and alignment with values from NumericFieldTraits.
 */
using System.Drawing;
using System.Windows.Forms;

namespace Agilent.BELDEREX.GuiModels
{
	/// <summary>
	/// Field to input descriptor, in a form of text box with keypad button.
	/// </summary>
	public class TextBoxDescriptorField : TextBoxField
	{
		// required
		private System.ComponentModel.IContainer components = null;
		private System.Windows.Forms.Panel panel;
		private System.Windows.Forms.Button keypadButton;

		protected DescriptorTextFieldCoordinator coordinator;

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
				// The coordinator is created in the constructor, so it is disposed only on the
				// explicit Dispose path, alongside the designer components.
				coordinator.Dispose();
			}
			base.Dispose( disposing );
		}

		#region WindowsFormsDesigner
		private void InitializeComponent()
		{
			this.panel = new System.Windows.Forms.Panel();
			this.keypadButton = new System.Windows.Forms.Button();
			this.panel.SuspendLayout();
			this.SuspendLayout();
			// 
			// textBox
			// 
			this.textBox.Anchor=((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top|System.Windows.Forms.AnchorStyles.Bottom)|System.Windows.Forms.AnchorStyles.Left)|System.Windows.Forms.AnchorStyles.Right));
			this.textBox.Dock=System.Windows.Forms.DockStyle.None;
			this.textBox.Font=new System.Drawing.Font("Tahoma", 9F);
			this.textBox.ReadOnly=true;
			this.textBox.Size=new System.Drawing.Size(103, 22);
			this.textBox.TabStop=false;
			// 
			// panel
			// 
			this.panel.Controls.Add(this.keypadButton);
			this.panel.Dock=System.Windows.Forms.DockStyle.Right;
			this.panel.Location=new System.Drawing.Point(101, 0);
			this.panel.Name="panel";
			this.panel.Size=new System.Drawing.Size(19, 24);
			this.panel.TabIndex=3;
			this.panel.Paint+=new System.Windows.Forms.PaintEventHandler(this.panel_Paint);
			// 
			// keypadButton
			// 
			this.keypadButton.BackColor=System.Drawing.SystemColors.Control;
			this.keypadButton.Enabled=false;
			this.keypadButton.ImageAlign=System.Drawing.ContentAlignment.BottomRight;
			this.keypadButton.Location=new System.Drawing.Point(1, 2);
			this.keypadButton.Name="keypadButton";
			this.keypadButton.Size=new System.Drawing.Size(16, 18);
			this.keypadButton.TabIndex=0;
			this.keypadButton.UseVisualStyleBackColor=false;
			// 
			// TextBoxDescriptorField
			// 
			this.Controls.Add(this.panel);
			this.Name="TextBoxDescriptorField";
			this.ReadOnly=true;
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
		public TextBoxDescriptorField() : base()
		{
			// ビルトイン
			InitializeComponent();
			// InitializeComponent's last reorder put the text box at index 0, so this moves the
			// panel back to the front of the child order.
			this.Controls.SetChildIndex(panel, 0);

			// アプリケーション固有
			coordinator=new DescriptorTextFieldCoordinator(this);
		}

		/// <summary>
		/// Coordinator interface for the external class.
		/// </summary>
		public IDescriptorFieldCoordinator Coordinator
		{
			get
			{
				return coordinator;
			}
		}
		
		/// <summary>
		/// Wheel a value up/down with mouse wheel.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		protected override void textBox_MouseWheeling(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			base.textBox_MouseWheeling(this, e);
			// A forward wheel step, or a zero delta, moves the caret one position left; a backward
			// step moves it one position right.
			if( e.Delta >= 0 )
			{
				MoveCursol(-1);
			}
			else
			{
				MoveCursol(1);
			}
		}

		/// <summary>
		/// Paint for panel.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void panel_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
		{
			DrawButtonBevel(e.Graphics);
		}

		protected override void OnLoad(System.EventArgs e)
		{
			base.OnLoad (e);

			// To reflect customized traits
			NumericFieldTraits TraitInstance=new NumericFieldTraits();
			// Runs at load time, so the designer's BottomRight alignment only holds until the
			// traits' values replace it.
			keypadButton.Image=TraitInstance.Image;
			keypadButton.ImageAlign=TraitInstance.ImageAlign;			
		}
	}
}
