/*
 * Proxy for one IDescriptor value, which can be read and written either directly or as script
 * text, and which also supplies a candidate IDescriptorSet. ValueChanged and CandidatesChanged
 * notify listeners of each kind of update.
 */
using System;
using Agilent.BELDEREX.DataModels;

namespace Agilent.BELDEREX.GuiModels
{
	public interface IDescriptorProxy
	{
		#region Events -----------------------------------------------------
		event EventHandler ValueChanged;
		event EventHandler CandidatesChanged;
		#endregion Events

		#region Methods ----------------------------------------------------
		void SetValue(IDescriptor item);
		IDescriptor GetValue();
		void SetScript(string text);
		string GetScript();
		IDescriptorSet GetCandidates();
		#endregion Methods
	}
}
