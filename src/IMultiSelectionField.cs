/*
 * Selection field that also holds several selected items at once as a settable object array, with
 * events for opening, closing and validating its multi-selector. Everything else comes from
 * ISelectionField.
 */
using System;
using System.Windows.Forms;
using Agilent.BELDEREX.GuiModels;

namespace Agilent.BELDEREX.GuiModels
{
		public interface IMultiSelectionField : ISelectionField
		{
		#region Properties -------------------------------------------------
		Object[] SelectedItems { get; set; }
		#endregion Properties
		
		#region Events -----------------------------------------------------
		event EventHandler MultiSelectorOpened;
		event EventHandler MultiSelectorClosed;
		event EventHandler MultiSelectionValidating;
		#endregion Events
	}
}
