/*
 * A TextBoxStringField variant with a narrower on-screen-keyboard button strip. The panel is set
 * to 17 wide at x 103, the text box to 105 wide, and the button image is loaded from resources.
 * The panel paint is replaced by two horizontal lines along the top edge.
 */
using System.Drawing;
using System.Windows.Forms;

namespace Agilent.BELDEREX.GuiModels
{
	/// <summary>
	/// Description of TextBoxStringFieldForTransparent.
	/// </summary>
	public class TextBoxStringFieldForTransparent : TextBoxStringField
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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TextBoxStringFieldForTransparent));
			panel.SuspendLayout();
			this.SuspendLayout();
			// 
			// oskButton
			// 
			this.oskButton.Image=((System.Drawing.Image)(resources.GetObject("oskButton.Image")));
			this.oskButton.Location=new System.Drawing.Point(0, 2);
			this.oskButton.Size=new System.Drawing.Size(17, 18);
			// 
			// panel
			// 
			this.panel.Location=new System.Drawing.Point(103, 0);
			this.panel.Size=new System.Drawing.Size(17, 24);
			// 
			// textBox
			// 
			this.textBox.Size=new System.Drawing.Size(105, 22);
			// 
			// TextBoxStringFieldForTransparent
			// 
			this.Name="TextBoxStringFieldForTransparent";
			panel.ResumeLayout(false);
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		#endregion

		/// <summary>
		/// Construct an instance.
		/// </summary>
		public TextBoxStringFieldForTransparent() : base()
		{
			// ビルトイン
			InitializeComponent();
		}

		protected override void panel_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
		{
			// The using block releases the pen even if a DrawLine call throws; lines at rows 0 and
			// 1 span the 17-pixel panel.
			using(Pen pen=new Pen(SystemColors.ControlDark))
			{
				e.Graphics.DrawLine(pen, 0, 0, 17, 0);
				pen.Color=SystemColors.ControlDarkDark;
				e.Graphics.DrawLine(pen, 0, 1, 16, 1);
			}
		}
	}
}
