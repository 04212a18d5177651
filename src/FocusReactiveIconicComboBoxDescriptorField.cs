/*
 * Adds a combo box button icon, drawn from an image list, to the label of the focus-reactive combo
 * box field.
 */
using System.Windows.Forms;

namespace Agilent.BELDEREX.GuiModels
{
	public partial class FocusReactiveIconicComboBoxDescriptorField : FocusReactiveComboBoxDescriptorField
	{
		#region ライフサイクル
		public FocusReactiveIconicComboBoxDescriptorField() : base()
		{
			// The base constructor creates the label first, so this call can then attach the image
			// list and image key to it.
			InitializeComponent();
		}

		#endregion

		#region 生成(dispose), コンポーネント デザイナで生成されたコード
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}
		#endregion
	}
}
