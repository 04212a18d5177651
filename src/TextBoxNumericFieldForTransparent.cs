/*
 * A TextBoxNumericField variant with a narrower button strip. The panel is moved to x 103 with a
 * width of 17, and the text box is widened to 105. The keypad image is loaded from this class's
 * resources. The toggle state always reads false and cannot be set. The panel paint draws only two
 * horizontal lines along its top edge.
 */
using System.Drawing;
using System.Windows.Forms;

namespace Agilent.BELDEREX.GuiModels
{
	/// <summary>
	/// Description of TextBoxNumericFieldForTransparent.
	/// </summary>	
	public class TextBoxNumericFieldForTransparent : TextBoxNumericField
	{
		#region WindowsFormsDesigner
		// required
		private System.ComponentModel.IContainer components = null;
		protected override void Dispose( bool disposing )
		{
			if( disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose( disposing );
		}

		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TextBoxNumericFieldForTransparent));
			panel.SuspendLayout();
			this.SuspendLayout();
			// 
			// panel
			// 
			this.panel.Location=new System.Drawing.Point(103, 0);
			this.panel.Size=new System.Drawing.Size(17, 24);
			// 
			// keypadButton
			// 
			this.keypadButton.Image=((System.Drawing.Image)(resources.GetObject("keypadButton.Image")));
			this.keypadButton.Location=new System.Drawing.Point(0, 2);
			this.keypadButton.Size=new System.Drawing.Size(17, 18);
			// 
			// textBox
			// 
			this.textBox.Size=new System.Drawing.Size(105, 22);
			// 
			// TextBoxNumericFieldForTransparent
			// 
			this.Name="TextBoxNumericFieldForTransparent";
			panel.ResumeLayout(false);
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		#endregion

		/// <summary>
		/// Construct an instance.
		/// </summary>
		public TextBoxNumericFieldForTransparent() : base()
		{
			// ビルトイン
			InitializeComponent();
		}

		/// <summary>
		/// Get the toggled state.
		/// </summary>
		/// <returns>always false.</returns>
		protected override bool GetToggled()
		{
			// A fixed false means base logic that depends on the toggle always sees the untoggled
			// state.
			return false;
		}

		/// <summary>
		/// Set state of the toggle button for enabling button.
		/// </summary>
		/// <param name="enabled">always ignored.</param>
		protected override void SetToggled( bool enabled )
		{
			// do nothing
		}

		protected override void panel_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
		{
			// Draws a ControlDark line across row 0 from x 0 to 17, then a ControlDarkDark line on
			// row 1 from x 0 to 16, matching the 17-pixel panel width.
			Pen pen=new Pen(SystemColors.ControlDark);
			e.Graphics.DrawLine(pen, 0, 0, 17, 0);
			pen.Color=SystemColors.ControlDarkDark;
			e.Graphics.DrawLine(pen, 0, 1, 16, 1);
			pen.Dispose();
		}
	}
}
