/*
 * Integer range model with Min, Max and Value and a general Changed event besides ValueChanged;
 * ISliderUIFrame receives it through SetModel.
 */
using System;

namespace Agilent.BELDEREX.GuiModels
{
	public interface ISliderModel
	{
		#region Properties -------------------------------------------------
		Int32 Min { get; set; }
		Int32 Max { get; set; }
		Int32 Value { get; set; }
		#endregion Properties

		#region Events -----------------------------------------------------
		event EventHandler Changed;
		event EventHandler ValueChanged;
		#endregion Events
	}
}
