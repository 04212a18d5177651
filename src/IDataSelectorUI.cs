/*
 * UI-side selection state with a settable item count and selected index, plus a SelectChanged
 * event that signals selection updates.
 */
using System;

namespace Agilent.BELDEREX.GuiModels
{
	public interface IDataSelectorUI
	{
		#region Properties -------------------------------------------------
		Int32 Count { get; set; }
		Int32 Selected { get; set; }
		#endregion Properties

		#region Events -----------------------------------------------------
		event EventHandler SelectChanged;
		#endregion Events
	}
}
