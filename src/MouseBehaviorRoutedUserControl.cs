/*
 * Forwards each mouse up, down, move and capture change this control receives to its parent
 * whenever the parent implements IMouseBehaviorRouter, first translating X and Y from this
 * control's client space into the parent's through screen coordinates. Each override forwards
 * before calling the base handler. The explicit interface members let a child router pass events
 * through this control, so nested instances relay an event upward until a parent is not a router.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Agilent.BELDEREX.GuiModels
{
	/// <summary>
	/// Mouse Behavior based pass around the coordinate to upper control
	/// </summary>
	public class MouseBehaviorRoutedUserControl : UserControl, IMouseBehaviorRouter
	{
		private System.ComponentModel.IContainer components;

		public MouseBehaviorRoutedUserControl()
			: base()
		{
			InitializeComponent();
			DoubleBuffered = true;
		}

		/// <summary>
		/// Entry for a child router: re-forwards the already translated event, keeping the original
		/// sender, with this control as the new origin.
		/// </summary>
		void IMouseBehaviorRouter.RouteMouseUpToUpper(object sender, MouseEventArgs args)
		{
			RouteMouseUpToUpper(sender, args);
		}

		void IMouseBehaviorRouter.RouteMouseDownToUpper(object sender, MouseEventArgs args)
		{
			RouteMouseDownToUpper(sender, args);
		}

		void IMouseBehaviorRouter.RouteMouseMoveToUpper(object sender, MouseEventArgs args)
		{
			RouteMouseMoveToUpper(sender, args);
		}

		void IMouseBehaviorRouter.RouteMouseCpatureChangeToUpper(object sender, EventArgs args)
		{
			RouteMouseCaptureChangeToUpper(sender, args);
		}

		protected void RouteMouseUpToUpper(object sender, MouseEventArgs args)
		{
			// With no parent, or a parent that is not a router, the event silently stops here.
			IMouseBehaviorRouter router = Parent as IMouseBehaviorRouter;
			if (router != null)
			{
				// Example: if this control's client origin sits at (10,20) in the parent's client
				// area, a click at (5,5) reaches the parent as (15,25); the screen round trip
				// absorbs borders and offsets.
				Point ptOriginalScr = this.PointToScreen(new System.Drawing.Point(args.X, args.Y));
				Point pt = this.Parent.PointToClient(ptOriginalScr);
				router.RouteMouseUpToUpper(
					sender,
					new MouseEventArgs(args.Button, args.Clicks, pt.X, pt.Y, args.Delta)
					);
				
			}
		}

		protected void RouteMouseDownToUpper(object sender, MouseEventArgs args)
		{
			IMouseBehaviorRouter router = Parent as IMouseBehaviorRouter;
			if (router != null)
			{
				Point ptOriginalScr = this.PointToScreen(new System.Drawing.Point(args.X, args.Y));
				Point pt = this.Parent.PointToClient(ptOriginalScr);
				router.RouteMouseDownToUpper(
					sender,
					new MouseEventArgs(args.Button, args.Clicks, pt.X, pt.Y, args.Delta)
					);
			}
		}

		protected void RouteMouseMoveToUpper(object sender, MouseEventArgs args)
		{
			IMouseBehaviorRouter router = Parent as IMouseBehaviorRouter;
			if (router != null)
			{
				Point ptOriginalScr = this.PointToScreen(new System.Drawing.Point(args.X, args.Y));
				Point pt = this.Parent.PointToClient(ptOriginalScr);
				router.RouteMouseMoveToUpper(
					sender,
					new MouseEventArgs(args.Button, args.Clicks, pt.X, pt.Y, args.Delta)
					);
			}
		}

		protected void RouteMouseCaptureChangeToUpper(object sender, EventArgs args)
		{
			IMouseBehaviorRouter router = Parent as IMouseBehaviorRouter;
			if (router != null)
			{
				// Capture change carries no coordinates, so nothing needs translating and an empty
				// EventArgs replaces args.
				router.RouteMouseCpatureChangeToUpper( sender, System.EventArgs.Empty );
			}
		}

		protected override void OnMouseUp(MouseEventArgs args)
		{
			// Forwarding first means the parent router sees the event before this control's own
			// MouseUp subscribers run.
			RouteMouseUpToUpper(this, args);
			base.OnMouseUp(args);
		}

		protected override void OnMouseDown(MouseEventArgs args)
		{
			RouteMouseDownToUpper(this, args);
			base.OnMouseDown(args);
		}

		protected override void OnMouseMove(MouseEventArgs args)
		{
			RouteMouseMoveToUpper(this, args);
			base.OnMouseMove(args);
		}

		protected override void OnMouseCaptureChanged(EventArgs args)
		{
			RouteMouseCaptureChangeToUpper(this, args);
			base.OnMouseCaptureChanged(args);
		}

		protected override void Dispose(bool disposing)
		{
			// components is created in InitializeComponent and disposed only on an explicit
			// Dispose, not from a finalizer.
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Windows フォーム デザイナで生成されたコード

		/// <summary>
		/// デザイナ サポートに必要なメソッドです。このメソッドの内容を
		/// コード エディタで変更しないでください。
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
		}

		#endregion
	}
}
