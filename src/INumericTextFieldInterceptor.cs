using System;

namespace Agilent.BELDEREX.GuiModels
{
	/// <summary>
	/// NumericTextField に構文コンポーネントが組み込まれているが、
	/// 編集カーソルや表記制限のために直接組み込みづらい場面に対処するため、
	/// フォーカスを受け取ていてフィールドが編集された後、無効と判定する前、
	/// あるいは値が階層上に伝播する前に、
	/// フィールドが扱うテキストを直接書き換えるためのインターフェース。
	/// </summary>
	public interface INumericTextFieldInterceptor
	{
		#region Methods ----------------------------------------------------
		/// <param name="sourceText">前回のテキスト。</param>
		/// <param name="destinationText">編集後　かつ　構文チェック前の新しいテキスト。</param>
		/// <param name="fieldFocused">フィールドがフォーカスを受け取っているかどうか。</param>
		/// <param name="valueText">値転送中は value を優先し、非転送中は sourceText に同じ。</param>
		/// <param name="value">値転送中はその値、非転送中は-1。</param>
		/// <param name="target">destinationText の書き換え対象となる文字列型入力フィールド。</param>
		void Intercept(
			String sourceText, String destinationText, Boolean fieldFocused,
			String valueText, Double value, ITextField target);
		#endregion Methods
	}
}
