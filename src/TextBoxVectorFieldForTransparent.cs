/*
 * Variant of the vector text box field that lays out its keypad strip 17 pixels wide beside an 89
 * pixel text box and paints that strip with just two lines along its top.
 */
using System.Resources;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing;

using Agilent.BELDEREX.DataModels;

namespace Agilent.BELDEREX.GuiModels
{
	public class TextBoxVectorFieldForTransparent : TextBoxVectorField
	{
		private System.ComponentModel.Container components = null;

		#region 生成(dispose), コンポーネント デザイナで生成されたコード
		protected override void Dispose( bool disposing )
		{
			if( disposing && components != null )
			{
				components.Dispose();
			}
			base.Dispose( disposing );
		}

		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TextBoxVectorFieldForTransparent));
            this.keypadBase.SuspendLayout();
			this.SuspendLayout();
            //
            // keypadBase
            //
            this.keypadBase.Location = new System.Drawing.Point(103, 0);
            this.keypadBase.Size = new System.Drawing.Size(17, 24);
            //
            // keypadButton
            //
            this.keypadButton.Image = ((System.Drawing.Image)(resources.GetObject("keypadButton.Image")));
            this.keypadButton.Location = new System.Drawing.Point(0, 2);
            this.keypadButton.Size = new System.Drawing.Size(17, 18);
            //
            // gridButton
            //
            this.gridButton.Image = ((System.Drawing.Image)(resources.GetObject("gridButton.Image")));
            //
            // textBox
            //
            this.textBox.Size = new System.Drawing.Size(89, 22);
            //
            // TextBoxVectorFieldForTransparent
            //
            this.Name = "TextBoxVectorFieldForTransparent";
            this.keypadBase.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
		}
		#endregion

		public TextBoxVectorFieldForTransparent() : base()
		{
			// Runs after the base constructor, so these sizes, locations and images override those
			// of the inherited controls.
			InitializeComponent();
		}

		protected override void keypadBase_Paint(object sender, PaintEventArgs args)
		{	// ボタンのフォーマットは透過
			Pen pen = new Pen(SystemColors.ControlDark);
			// Top row in ControlDark from x 0 to 17, second row in ControlDarkDark ending at 16;
			// nothing else is drawn here, so the rest of the strip is left unpainted by this
			// handler.
			args.Graphics.DrawLine(pen, 0, 0, 17, 0);

			pen.Color = SystemColors.ControlDarkDark;
			args.Graphics.DrawLine(pen, 0, 1, 16, 1);
			pen.Dispose();
		}
	}
}
