namespace Agilent.BELDEREX.GuiModels
{
	/// <summary>
	/// Coordinator of a string text field that also opens the numeric keypad.
	/// </summary>
	public interface IStringTextFieldWithKeypadCoordinator : IStringTextFieldCoordinator,
															IKeypadCoordinator
	{
	}
}
