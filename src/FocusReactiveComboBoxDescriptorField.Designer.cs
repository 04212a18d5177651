using System.ComponentModel;
using System.Windows.Forms;
using System.Resources;

namespace Agilent.BELDEREX.GuiModels
{
	public partial class FocusReactiveComboBoxDescriptorField
	{
		#region 非表示のフィールドコントロールをコンポーネント化
		#region ユーザ項目変更可能化
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public ComboBoxDescriptorField FocusedField
		{
			get
			{
				return (ComboBoxDescriptorField)this.FocusedControl;
			}
			set
			{
				this.FocusedControl = value;
			}
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public override Control FocusedControl
		{
			get
			{
				return base.FocusedControl;
			}
			set
			{
				base.FocusedControl = value;
			}
		}
		#endregion
		#endregion
	}
}
