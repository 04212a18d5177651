/*
 * Change-request signature passing an Int32 array together with the IExportMenu menu.
 */
using System;

namespace Agilent.BELDEREX.GuiModels
{
	public delegate void ExportMenuChangeRequestEventHandler(Int32[] list, IExportMenu menu);
}
