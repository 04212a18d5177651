/*
 * Four methods whose signatures match MouseEventHandler and EventHandler, so they can be attached
 * directly to a control's MouseUp, MouseDown, MouseMove and MouseCaptureChanged events.
 */
using System;
using System.Windows.Forms;

namespace Agilent.BELDEREX.GuiModels
{
	public interface IMouseBehaviorRouter
	{
		#region Methods ----------------------------------------------------
		void RouteMouseUpToUpper(object sender, MouseEventArgs args);
		void RouteMouseDownToUpper(object sender, MouseEventArgs args);
		void RouteMouseMoveToUpper(object sender, MouseEventArgs args);
		void RouteMouseCpatureChangeToUpper(object sender, EventArgs args);
		#endregion Methods
	}
}
