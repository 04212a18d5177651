/*
 * Selection control contract covering text, selected index, an item array, enabled, visible and
 * focused state, and the underlying Control with its ParentForm. Its methods take focus, validate,
 * highlight and move the selection by an Int32 step. Its events follow the WinForms shapes for
 * focus, validation, text and key input, plus a ValueChanged event.
 */
using System;
using System.Windows.Forms;

namespace Agilent.BELDEREX.GuiModels
{		
	public interface ISelectionField
	{
		#region Events -----------------------------------------------------
		event EventHandler Enter;
		event EventHandler Leave;
		event EventHandler ValueChanged;
		new event System.ComponentModel.CancelEventHandler Validating;
		new event EventHandler TextChanged;
		new event KeyPressEventHandler KeyPress;
		#endregion Events

		#region Properties -------------------------------------------------
		String Text { get; set; }
		Int32 SelectedIndex { get; set; }
		Object[] Items { get; set; }
		Boolean Enabled { get; set; }
		Boolean Visible { get; }
		Boolean Focused { get; }
		Control Control { get; }
		Form ParentForm { get; }
		#endregion Properties

		#region Methods ----------------------------------------------------
		Boolean Focus();
		void ValidateValue();
		void Highlight();
		void ChangeSelectedItem(Int32 step);
		#endregion
	}
}
