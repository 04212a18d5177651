/*
 * Change-request signature passing an Int32 array together with the IEditMenu menu.
 */
using System;

namespace Agilent.BELDEREX.GuiModels
{
	public delegate void EditMenuChangeRequestEventHandler(Int32[] list, IEditMenu menu);
}
