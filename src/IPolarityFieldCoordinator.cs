using System;

namespace Agilent.BELDEREX.GuiModels
{
	/// <summary>
	/// Raised when the polarity changes; AssertValueChange raises the change notification.
	/// </summary>
	public interface IPolarityFieldCoordinator
	{
		#region Properties -------------------------------------------------
		IPolarityProxy Proxy { get; set; }
		#endregion Properties

		#region Events -----------------------------------------------------
		event EventHandler PolarityChanged;
		#endregion Events

		#region Methods ----------------------------------------------------
		void AssertValueChange();
		#endregion Methods
	}
}
