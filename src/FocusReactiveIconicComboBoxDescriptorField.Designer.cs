using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
using System.Resources;

namespace Agilent.BELDEREX.GuiModels
{
	public partial class FocusReactiveIconicComboBoxDescriptorField
	{
		private System.ComponentModel.IContainer components;
		private ImageList imageList;

		#region コンポーネント デザイナで生成されたコード
		/// <summary>
		/// デザイナ サポートに必要なメソッドです。このメソッドの内容を
		/// コード エディタで変更しないでください。
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FocusReactiveIconicComboBoxDescriptorField));
			this.imageList = new System.Windows.Forms.ImageList(this.components);
			this.SuspendLayout();
			// 
			// unfocusedLabel
			// 
			this.unfocusedLabel.ImageKey = "ComboBoxButtonIcon";
			this.unfocusedLabel.ImageList = this.imageList;
			// 
			// imageList
			// 
			this.imageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList.ImageStream")));
			this.imageList.TransparentColor = System.Drawing.Color.White;
			this.imageList.Images.SetKeyName(0, "ComboBoxButtonIcon");
			// 
			// FocusReactiveIconicComboBoxDescriptorField
			// 
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
			this.Name = "FocusReactiveIconicComboBoxDescriptorField";
			this.ResumeLayout(false);

		}
		#endregion
	}
}
