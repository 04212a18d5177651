/*
 * Proxy for one IQualifiedDouble, which can be set and read either directly or as script text and
 * stepped up or down by an unsigned count. It also supplies candidate values and a unit string.
 * The Stepper property carries the INumericValueStepper that stepping can draw on, and
 * ValueChanged and CandidatesChanged announce updates.
 */
using System;
using Agilent.BELDEREX.DataModels;

namespace Agilent.BELDEREX.GuiModels
{
	public interface INumericProxy
	{
		#region Properties -------------------------------------------------
		INumericValueStepper Stepper { get; set; }
		#endregion Properties

		#region Events -----------------------------------------------------
		event EventHandler ValueChanged;
		event EventHandler CandidatesChanged;
		#endregion Events

		#region Methods ----------------------------------------------------
		void SetValue(IQualifiedDouble value);
		IQualifiedDouble GetValue();
		IQualifiedDouble Increment(UInt32 step);
		IQualifiedDouble Decrement(UInt32 step);
		void SetScript(String text);
		string GetScript();
		IQualifiedDouble[] GetCandidates();
		String GetUnit();
		#endregion Methods
	}
}
