/*
 * Control contract exposing a paired Reacting and Reacted event.
 */
using System;

namespace Agilent.BELDEREX.GuiModels
{
	public interface IFocusReactiveControl
	{
		#region Events -----------------------------------------------------
		event EventHandler Reacting;
		event EventHandler Reacted;
		#endregion Events
	}
}
