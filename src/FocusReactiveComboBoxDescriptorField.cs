/*
 * Specializes the focus-reactive wrapper around a new ComboBoxDescriptorField and focuses that
 * field through its typed FocusedField property when the label is clicked.
 */
using System.Windows.Forms;

namespace Agilent.BELDEREX.GuiModels
{
	public partial class FocusReactiveComboBoxDescriptorField : FocusReactiveControl
	{
		#region ライフサイクル
		public FocusReactiveComboBoxDescriptorField() : base(new ComboBoxDescriptorField())
		{
		}
		#endregion

		#region アンフォーカスコントロールへのフォーカス伝播
		protected override void FocusControl()
		{
			FocusedField.Focus();
		}
		#endregion
	}
}
