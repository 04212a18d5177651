using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
using System.Resources;

namespace Agilent.BELDEREX.GuiModels
{
	public partial class FocusReactiveControl
	{
		private System.ComponentModel.IContainer components;
		protected FocusReactiveControl.SerializeControlLabel unfocusedLabel;

		#region Windows フォーム デザイナで生成されたコード

		/// <summary>
		/// デザイナ サポートに必要なメソッドです。このメソッドの内容を
		/// コード エディタで変更しないでください。
		/// </summary>
		private void InitializeComponent()
		{
			this.unfocusedLabel = new FocusReactiveControl.SerializeControlLabel();
			this.SuspendLayout();
			// 
			// unfocusedLabel
			// 
			this.unfocusedLabel.BackColor = System.Drawing.SystemColors.Control;
			this.unfocusedLabel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.unfocusedLabel.Location = new System.Drawing.Point(0, 0);
			this.unfocusedLabel.Margin = new System.Windows.Forms.Padding(0);
			this.unfocusedLabel.Name = "unfocusedLabel";
			this.unfocusedLabel.Size = new System.Drawing.Size(48, 16);
			this.unfocusedLabel.TabIndex = 0;
			// 
			// FocusReactiveControl
			// 
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
			this.AutoSize = true;
			this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.Controls.Add(this.unfocusedLabel);
			this.Margin = new System.Windows.Forms.Padding(0);
			this.Name = "FocusReactiveControl";
			this.Size = new System.Drawing.Size(48, 16);
			this.ResumeLayout(false);

		}
		#endregion

		#region 非表示のラベルをコンポーネント化
		public class SerializeControlLabel : IconicLabel
		{
			#region デザイン時項目非表示化
			[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
			public new ControlBindingsCollection DataBindings
			{
				get { return base.DataBindings; }
			}
			#endregion
		}
		#endregion
	}
}
