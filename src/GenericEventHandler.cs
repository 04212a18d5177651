/*
 * Event signature typed by sender; the constraint requires TArgs to derive from EventArgs.
 */
using System;

namespace Agilent.BELDEREX.GuiModels
{
	public delegate void GenericEventHandler<TSender, TArgs>(TSender sender, TArgs args)
	where TArgs : EventArgs;
}
