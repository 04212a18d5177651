/*
 * A text field that exposes its coordinator and an untyped, settable proxy object.
 */
namespace Agilent.BELDEREX.GuiModels
{
	public interface ITextFieldControl : ITextField
	{
		#region Properties -------------------------------------------------
		ITextFieldCoordinator Coordinator { get; }
		object Proxy { get; set; }
		#endregion Properties
	}
}
