/*
 * A double-buffered panel that passes its mouse up, down, move and capture-changed events on to
 * its parent when the parent implements IMouseBehaviorRouter. Each forwarded MouseEventArgs is
 * rebuilt with its point moved into the parent's client coordinates, keeping button, clicks and
 * delta, while sender stays the control where the event began. A parent of the same kind forwards
 * again through its explicit interface members, so events climb the chain until they reach a
 * parent that is not a router.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Agilent.BELDEREX.GuiModels
{
	/// <summary>
	/// Summary description for MouseBehaviorRoutedPanel.
	/// </summary>
	public class MouseBehaviorRoutedPanel : Panel, IMouseBehaviorRouter
	{
		private System.ComponentModel.IContainer components = null;

		public MouseBehaviorRoutedPanel()
		{
			this.InitializeComponent();
			this.DoubleBuffered = true;
		}

		#region IMouseBehaviorRouter Member

		/// <summary>
		/// Called by a routed child; relays the event one level further up using this panel's own
		/// coordinate translation.
		/// </summary>
		void IMouseBehaviorRouter.RouteMouseUpToUpper(object sender, MouseEventArgs args)
		{
			this.RouteMouseUpToUpper(sender, args);
		}

		void IMouseBehaviorRouter.RouteMouseDownToUpper(object sender, MouseEventArgs args)
		{
			this.RouteMouseDownToUpper(sender, args);
		}

		void IMouseBehaviorRouter.RouteMouseMoveToUpper(object sender, MouseEventArgs args)
		{
			this.RouteMouseMoveToUpper(sender, args);
		}

		void IMouseBehaviorRouter.RouteMouseCpatureChangeToUpper(object sender, EventArgs args)
		{
			this.RouteMouseCaptureChangeToUpper(sender, args);
		}

		#endregion IMouseBehaiorRouter Member

		protected void RouteMouseUpToUpper(object sender, MouseEventArgs args)
		{
			IMouseBehaviorRouter router = this.Parent as IMouseBehaviorRouter;
			if( router != null )
			{
				// The point goes from client to screen and back into the parent's client space.
				// For example, a borderless panel at (10, 20) in its parent turns a click at (5,
				// 5) into (15, 25).
				Point placeBasedOnUpper = this.Parent.PointToClient(this.PointToScreen(new Point(args.X, args.Y)));
				router.RouteMouseUpToUpper(sender, new MouseEventArgs(args.Button, args.Clicks, placeBasedOnUpper.X, placeBasedOnUpper.Y, args.Delta));
			}
		}

		protected void RouteMouseDownToUpper(object sender, MouseEventArgs args)
		{
			IMouseBehaviorRouter router = this.Parent as IMouseBehaviorRouter;
			if( router != null )
			{
				Point placeBasedOnUpper = this.Parent.PointToClient(this.PointToScreen(new Point(args.X, args.Y)));
				router.RouteMouseDownToUpper(sender, new MouseEventArgs(args.Button, args.Clicks, placeBasedOnUpper.X, placeBasedOnUpper.Y, args.Delta));
			}
		}

		protected void RouteMouseMoveToUpper(object sender, MouseEventArgs args)
		{
			IMouseBehaviorRouter router = this.Parent as IMouseBehaviorRouter;
			if( router != null )
			{
				// Because this control will captures the mouse ownership, for drag & drop,
				// the position of the mouse must be changed based on the upper's coordinate.
				Point placeBasedOnUpper = this.Parent.PointToClient(this.PointToScreen(new Point(args.X, args.Y)));
				router.RouteMouseMoveToUpper(sender, new MouseEventArgs(args.Button, args.Clicks, placeBasedOnUpper.X, placeBasedOnUpper.Y, args.Delta));
			}
		}

		protected void RouteMouseCaptureChangeToUpper(object sender, EventArgs args)
		{
			IMouseBehaviorRouter router = this.Parent as IMouseBehaviorRouter;
			if( router != null )
			{
				// Capture changes carry no position, so empty args are passed on.
				router.RouteMouseCpatureChangeToUpper(sender, EventArgs.Empty);
			}
		}

		protected override void OnMouseUp(MouseEventArgs args)
		{
			// Routing runs before base.OnMouseUp, so the parent chain sees the event before this
			// panel's own MouseUp subscribers.
			this.RouteMouseUpToUpper(this, args);
			base.OnMouseUp (args);
		}

		protected override void OnMouseDown(MouseEventArgs args)
		{
			this.RouteMouseDownToUpper(this, args);
			base.OnMouseDown (args);
		}

		protected override void OnMouseMove(MouseEventArgs args)
		{
			this.RouteMouseMoveToUpper(this, args);
			base.OnMouseMove (args);
		}

		protected override void OnMouseCaptureChanged(EventArgs args)
		{
			this.RouteMouseCaptureChangeToUpper(this, args);
			base.OnMouseCaptureChanged (args);
		}

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Only managed disposal releases the container; the finalizer path goes straight to
			// the base.
			if( disposing )
			{
				if( components != null )
					components.Dispose();
			}
			base.Dispose( disposing );
		}

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
		}
	}
}
