/*
 * Receives a NumericKeyPad through SetKeypad and exposes the KeypadOpen and KeypadClosed events;
 * INumericTextFieldCoordinator inherits this contract.
 */
using System;

namespace Agilent.BELDEREX.GuiModels
{
	public interface IKeypadCoordinator
	{
		#region Events -----------------------------------------------------
		event EventHandler KeypadOpen;
		event EventHandler KeypadClosed;
		#endregion Events

		#region Methods ----------------------------------------------------
		void SetKeypad(NumericKeyPad keypad);
		#endregion Methods
	}
}
