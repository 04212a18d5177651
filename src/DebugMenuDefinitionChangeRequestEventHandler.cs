/*
 * Change-request signature passing an Int32 array together with the IDebugMenuCallbacks menu.
 */
using System;

namespace Agilent.BELDEREX.GuiModels
{
	public delegate void DebugMenuDefinitionChangeRequestEventHandler(Int32[] list, IDebugMenuCallbacks menu);
}
