/*
 * Proxy for a whole IDescriptorSet value plus a candidate set; unlike IDescriptorProxy it has no
 * script accessors. ValueChanged and CandidatesChanged report updates.
 */
using System;
using Agilent.BELDEREX.DataModels;

namespace Agilent.BELDEREX.GuiModels
{
	public interface IDescriptorSetProxy
	{
		#region Events -----------------------------------------------------
		event EventHandler ValueChanged;
		event EventHandler CandidatesChanged;
		#endregion Events

		#region Methods ----------------------------------------------------
		void SetValues(IDescriptorSet set);
		IDescriptorSet GetValues();
		IDescriptorSet GetCandidates();
		#endregion Methods
	}
}
