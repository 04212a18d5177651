/*
 * Change-request signature passing an Int32 array together with the IEditMenuDefinition menu.
 */
using System;

namespace Agilent.BELDEREX.GuiModels
{
	public delegate void EditMenuDefinitionChangeRequestEventHandler(Int32[] list, IEditMenuDefinition menu);
}
