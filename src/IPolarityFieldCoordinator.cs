using System;

namespace Agilent.BELDEREX.GuiModels
{
	/// <summary>
	/// A polarity button cycling through its images. PolarityChanged is raised when it is clicked;
	/// AssertValueChange repaints it from the proxy's value.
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
