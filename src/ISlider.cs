/*
 * Slider contract with integer Minimum, Maximum and Value and a ValueChanged event.
 */
using System;

namespace Agilent.BELDEREX.GuiModels
{
	public interface ISlider
	{
		#region Properties -------------------------------------------------
		Int32 Minimum { get; set; }
		Int32 Maximum { get; set; }
		Int32 Value { get; set; }
		#endregion Properties

		#region Events -----------------------------------------------------
		event EventHandler ValueChanged;
		#endregion Events
	}
}
