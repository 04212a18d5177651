/*
 * Adds a single Cancelled event to the IWaitIndicator contract so that subscribers can react to
 * cancellation.
 */
using System;
using System.Windows.Forms;

namespace Agilent.BELDEREX.GuiModels
{
	public interface ICancelWaitIndicator : IWaitIndicator
	{
		#region Events -----------------------------------------------------
		event EventHandler Cancelled;
		#endregion Events
	}
}
