/*
 * Extends ITextField with exactly one extra member, the ButtonClicked event; text, focus,
 * validation and clipboard members all come from ITextField.
 */
using System;
using System.Windows.Forms;
using Agilent.BELDEREX.GuiModels;

namespace Agilent.BELDEREX.GuiModels
{
	/// <summary>
	/// プログラミング言語挙動で定義された複数の語彙を入力するテキストフィールド。
	/// 複数選択ボタン付き。
	/// </summary>
	public interface IDescriptorSetTextField : ITextField
	{
		#region Events -----------------------------------------------------
		event EventHandler ButtonClicked;
		#endregion Events
	}
}
