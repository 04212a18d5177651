/*
 * Proxy for one string value, which can be read and written either directly or as script text,
 * with string candidates and the ValueChanged and CandidatesChanged events.
 */
using System;

namespace Agilent.BELDEREX.GuiModels
{
	public interface IStringProxy
	{
		#region Events -----------------------------------------------------
		event EventHandler ValueChanged;
		event EventHandler CandidatesChanged;
		#endregion Events

		#region Methods ----------------------------------------------------
		void SetValue(String text);
		String GetValue();
		void SetScript(String text);
		String GetScript();
		String[] GetCandidates();
		#endregion Methods
	}
}
