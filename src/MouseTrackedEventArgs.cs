using System;
using System.Drawing;

namespace Agilent.BELDEREX.GuiModels
{
	/// <summary>
	/// One step of the MouseTracker stream; Location is in the target's client coordinates.
	/// </summary>
	public class MouseTrackedEventArgs : EventArgs
	{
		// Member Fields
		private MouseTrackState state;
		private bool leftButton;
		private Point location;

		public MouseTrackedEventArgs( MouseTrackState state, bool leftButton, Point location )
		{
			// Constructor
			this.state = state;
			this.leftButton = leftButton;
			this.location = location;
		}

		public MouseTrackState State
		{
			get { return this.state; }
		}

		public bool LeftButton
		{
			get { return this.leftButton; }
		}

		public Point Location
		{
			get { return this.location; }
		}
	}
}
