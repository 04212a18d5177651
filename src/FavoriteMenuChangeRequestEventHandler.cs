/*
 * Change-request signature passing an Int32 array together with the IFavoritesMenu menu.
 */
using System;

namespace Agilent.BELDEREX.GuiModels
{
	public delegate void FavoriteMenuChangeRequestEventHandler(Int32[] list, IFavoritesMenu menu);
}
