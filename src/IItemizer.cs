/*
 * Holds an item array, a get-only array of the selected items and a current page number, with
 * ItemSelected signalling that the selection has changed.
 */
using System;

namespace Agilent.BELDEREX.GuiModels
{
	public interface IItemizer
	{
		#region Events -----------------------------------------------------
		event EventHandler ItemSelected;
		#endregion Events

		#region Properties -------------------------------------------------
		Object[] SelectedItems { get; }
		Object[] Items { get; set; }
		int CurrentPage { get; set; }
		#endregion Properties
	}
}
