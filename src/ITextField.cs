/*
 * Text input contract that mirrors common WinForms control members: focus, validation, wheel and
 * key events, text, read-only and enabled state, and the clipboard operations. Applied and
 * ItemSelected go beyond the standard control events, ApplyBehavior chooses a
 * TextFieldApplyBehavior, and SetCandidates supplies a string array of choices.
 */
using System;
using System.Windows.Forms;
using Agilent.BELDEREX.GuiModels;

namespace Agilent.BELDEREX.GuiModels
{
	public interface ITextField
	{
		#region Events -----------------------------------------------------
		event EventHandler Enter;
		event EventHandler Leave;
		event EventHandler Applied;
		new event System.ComponentModel.CancelEventHandler Validating;
		new event MouseEventHandler MouseWheel;
		new event KeyEventHandler KeyDown;
		new event KeyPressEventHandler KeyPress;
		new event EventHandler TextChanged;
		event EventHandler ItemSelected;
		#endregion Events

		#region Properties -------------------------------------------------
		string Text { get; set; }
		Boolean ReadOnly { get; set; }
		Boolean Enabled { get; set; }
		Boolean Focused { get; }
		Boolean Visible { get; }
		TextFieldApplyBehavior ApplyBehavior { get; set; }
		/// <summary>
		/// Control and ParentForm give access to the hosting WinForms objects, just as
		/// ISelectionField does.
		/// </summary>
		Control Control { get; }
		Form ParentForm { get; }
		#endregion Properties

		#region Methods ----------------------------------------------------
		bool Focus();
		void ValidateValue();
		void Highlight();
		/// <summary>
		/// MoveCursol takes a signed Int32 step.
		/// </summary>
		void MoveCursol(Int32 step);
		void Cut();
		void Copy();
		void Paste();
		void Clear();
		void SetCandidates(String[] candidates);
		#endregion Methods
	}
}
