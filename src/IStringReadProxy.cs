/*
 * Read-only string source in which Get returns the current text and ValueChanged announces
 * updates.
 */
using System;

namespace Agilent.BELDEREX.GuiModels
{
	public interface IStringReadProxy
	{
		#region Events -----------------------------------------------------
		event EventHandler ValueChanged;
		#endregion Events

		#region Methods ----------------------------------------------------
		String Get();
		#endregion Methods
	}
}
