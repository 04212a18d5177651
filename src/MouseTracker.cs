using System;
using System.Drawing;
using System.Windows.Forms;

namespace Agilent.BELDEREX.GuiModels
{
	/// <summary>
	/// Turns the target's mouse presses, moves, releases and lost capture into one MouseTrackState
	/// stream, with the target as sender. A press raises Down and starts a drag at once
	/// (DragStart); moves while pressed are DragMove; the release raises DragEnd, then Up, then
	/// Clicked when it is over the target; losing the capture mid-drag raises DragAbort. Moves
	/// without a press are Move. So every press, moved or not, is closed by DragEnd or DragAbort.
	/// </summary>
	public class MouseTracker
	{
		// Member Fields
		private Control target;
		private bool dragging;

		public MouseTracker( Control target )
		{
			// Constructor
			if( target == null ) throw new ArgumentNullException();
			this.target = target;
			this.dragging = false;

			this.target.MouseDown += new MouseEventHandler( this.target_MouseDown );
			this.target.MouseMove += new MouseEventHandler( this.target_MouseMove );
			this.target.MouseUp += new MouseEventHandler( this.target_MouseUp );
			this.target.MouseCaptureChanged += new EventHandler( this.target_MouseCaptureChanged );
		}

		public event MouseTrackedEventHandler Tracked;

		private void OnTracked( MouseTrackState state, bool leftButton, Point location )
		{
			MouseTrackedEventHandler handler = this.Tracked;
			if( handler != null ) handler( this.target, new MouseTrackedEventArgs( state, leftButton, location ) );
		}

		private void target_MouseDown( object sender, MouseEventArgs args )
		{
			// A second button pressed during a drag belongs to that drag
			if( this.dragging ) return;

			bool left = ( args.Button == MouseButtons.Left );
			this.OnTracked( MouseTrackState.Down, left, args.Location );
			this.dragging = true;
			this.OnTracked( MouseTrackState.DragStart, left, args.Location );
		}

		private void target_MouseMove( object sender, MouseEventArgs args )
		{
			bool left = ( ( args.Button & MouseButtons.Left ) == MouseButtons.Left );
			this.OnTracked( this.dragging ? MouseTrackState.DragMove : MouseTrackState.Move, left, args.Location );
		}

		private void target_MouseUp( object sender, MouseEventArgs args )
		{
			bool left = ( args.Button == MouseButtons.Left );
			bool pressedHere = this.dragging;
			if( pressedHere ) {
				this.dragging = false;
				this.OnTracked( MouseTrackState.DragEnd, left, args.Location );
			}
			this.OnTracked( MouseTrackState.Up, left, args.Location );
			if( pressedHere && this.target.ClientRectangle.Contains( args.Location ) ) {
				this.OnTracked( MouseTrackState.Clicked, left, args.Location );
			}
		}

		private void target_MouseCaptureChanged( object sender, EventArgs args )
		{
			// Losing the capture mid-drag (not the release after MouseUp) aborts the drag
			if( !this.dragging || this.target.Capture ) return;

			this.dragging = false;
			bool left = ( ( Control.MouseButtons & MouseButtons.Left ) == MouseButtons.Left );
			this.OnTracked( MouseTrackState.DragAbort, left, this.target.PointToClient( Control.MousePosition ) );
		}
	}
}
