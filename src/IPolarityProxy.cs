/*
 * Exposes one settable integer, LimitationByPolarity; IPolarityFieldCoordinator holds this type as
 * its Proxy.
 */
using System;

namespace Agilent.BELDEREX.GuiModels
{
	public interface IPolarityProxy
	{
		#region Properties -------------------------------------------------
		Int32 LimitationByPolarity { get; set; }
		#endregion Properties
	}
}
