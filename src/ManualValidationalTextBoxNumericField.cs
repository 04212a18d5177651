namespace Agilent.BELDEREX.GuiModels
{
	/// <summary>
	/// Numeric text field that does not validate when the focus leaves it: its owner, the cell
	/// editor's grid, commits the value itself through Coordinator.ValidateField.
	/// </summary>
	public class ManualValidationalTextBoxNumericField : TextBoxNumericField
	{
		/// <summary>
		/// Construct an instance.
		/// </summary>
		public ManualValidationalTextBoxNumericField() : base()
		{
			UnValidatingEvent();
		}
	}
}
