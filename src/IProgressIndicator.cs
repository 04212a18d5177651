/*
 * Dialog-style progress contract with ShowDialog overloads and range, value and step control from
 * Begin through End. It also has setters for the message and the cancel button's visibility, and
 * an IsAborting flag that work in progress can poll.
 */
using System;
using System.Windows.Forms;
using Agilent.BELDEREX.GuiModels;

namespace Agilent.BELDEREX.GuiModels
{
	public interface IProgressIndicator
	{
		#region Methods ----------------------------------------------------
		DialogResult ShowDialog();
		DialogResult ShowDialog(IWin32Window owner);
		void Begin(Int32 minimum, Int32 maximum);
		void SetRange(Int32 minimum, Int32 maximum);
		void SetValue(Int32 val);
		void SetStep(Int32 step);
		void PerformStep();
		void PerformStepEvents(String message);
		void SetMessage(String message);
		void SetCancelVisible(Boolean visible);
		void End();
		#endregion Methods

		#region Properties -------------------------------------------------
		bool IsAborting { get; }
		#endregion Properties
	}
}
