/*
 * Passes this label's mouse events on to its parent when the parent implements
 * IMouseBehaviorRouter, so a container can react to presses, moves and releases over the label as
 * if they happened on itself. Positions are converted from the label's coordinates to the parent's
 * before forwarding, and the original sender is kept. The interface members call the same
 * protected routing methods, so a routed label acting as a parent relays what it receives further
 * up in turn.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Agilent.BELDEREX.GuiModels
{
	public class MouseBehaviorRoutedLabel : System.Windows.Forms.Label, IMouseBehaviorRouter
	{
		private System.ComponentModel.IContainer components;

		public MouseBehaviorRoutedLabel() : base()
		{
			InitializeComponent();
			// Double buffering is turned on to reduce flicker when the label repaints.
			this.DoubleBuffered = true;
		}

		#region IMouseBehaviorRouter メンバ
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
		#endregion

		#region メソッド
		/// <summary>上位のControlにMouseUpイベントを転送する．</summary>
		protected void RouteMouseUpToUpper(object sender, MouseEventArgs args)
		{
			IMouseBehaviorRouter parent = this.Parent as IMouseBehaviorRouter;
			if (parent != null)
			{
				// The point goes from label client coordinates to screen and back into the
				// parent's client coordinates. Example: with the label's client area at (10, 5) in
				// the parent, a press at (3, 4) arrives at the parent as (13, 9). Button, click
				// count and wheel delta are copied unchanged.
				Point point = this.Parent.PointToClient(this.PointToScreen(new Point(args.X, args.Y)));
				parent.RouteMouseUpToUpper(sender, new MouseEventArgs(args.Button, args.Clicks, point.X, point.Y, args.Delta));
			}
		}

		/// <summary>上位のControlにMouseDownイベントを転送する．</summary>
		protected void RouteMouseDownToUpper(object sender, MouseEventArgs args)
		{
			IMouseBehaviorRouter parent = this.Parent as IMouseBehaviorRouter;
			if (parent != null)
			{
				Point point = this.Parent.PointToClient(this.PointToScreen(new Point(args.X, args.Y)));
				parent.RouteMouseDownToUpper(sender, new MouseEventArgs(args.Button, args.Clicks, point.X, point.Y, args.Delta));
			}
		}

		/// <summary>上位のControlにMouseMoveイベントを転送する．</summary>
		protected void RouteMouseMoveToUpper(object sender, MouseEventArgs args)
		{
			IMouseBehaviorRouter parent = this.Parent as IMouseBehaviorRouter;
			if (parent != null)
			{
				Point point = this.Parent.PointToClient(this.PointToScreen(new Point(args.X, args.Y)));
				parent.RouteMouseMoveToUpper(sender, new MouseEventArgs(args.Button, args.Clicks, point.X, point.Y, args.Delta));
			}
		}

		/// <summary>上位のControlにCaptureChangeイベントを転送する．</summary>
		protected void RouteMouseCaptureChangeToUpper(object sender, EventArgs args)
		{
			IMouseBehaviorRouter parent = this.Parent as IMouseBehaviorRouter;
			if (parent != null)
			{
				// Capture changes carry no position, so an empty argument is passed on.
				parent.RouteMouseCpatureChangeToUpper(sender, EventArgs.Empty);
			}
		}
		#endregion

		#region イベント
		protected override void OnMouseUp(MouseEventArgs args)
		{
			// Routing happens before base.OnMouseUp, so the parent is told before this label's own
			// MouseUp subscribers run.
			this.RouteMouseUpToUpper(this, args);
			base.OnMouseUp(args);
		}

		protected override void OnMouseDown(MouseEventArgs args)
		{
			this.RouteMouseDownToUpper(this, args);
			base.OnMouseDown(args);
		}
		protected override void OnMouseMove(MouseEventArgs args)
		{
			this.RouteMouseMoveToUpper(this, args);
			base.OnMouseMove(args);
		}
		protected override void OnMouseCaptureChanged(EventArgs args)
		{
			this.RouteMouseCaptureChangeToUpper(this, args);
			base.OnMouseCaptureChanged(args);
		}
		#endregion

		#region 生成(dispose), コンポーネント デザイナで生成されたコード
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
		}
		#endregion
	}
}
