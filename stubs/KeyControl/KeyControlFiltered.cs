// Stand-in for the instrument's front-panel key/knob/LED device: the knob and key events.
// The receiver and mode are taken but not used to filter; FrontPanel raises the events.
using System;
using System.Windows.Forms;

namespace KeyControl
{
	public class KeyControlFiltered : IDisposable
	{
		public delegate void ButtonEventHandler(object sender, EventArgs e);

		public delegate void RotateEventHandler(object sender, RotateEventArgs e);

		public class RotateEventArgs : EventArgs
		{
			public RotateEventArgs(uint rotateVal) { this.rotateVal = rotateVal; }

			/// <summary>The detents turned, less one.</summary>
			public uint RotateVal { get { return rotateVal; } }

			private readonly uint rotateVal;
		}

		public KeyControlFiltered(Control receiver, uint mode)
		{
			events = new EventThread(this);
		}

		/// <summary>Knob push.</summary>
		public event ButtonEventHandler OnButton1Pressed;
		/// <summary>Soft keys, bottom (3) to top (9).</summary>
		public event ButtonEventHandler OnButton3Pressed;
		public event ButtonEventHandler OnButton4Pressed;
		public event ButtonEventHandler OnButton5Pressed;
		public event ButtonEventHandler OnButton6Pressed;
		public event ButtonEventHandler OnButton7Pressed;
		public event ButtonEventHandler OnButton8Pressed;
		public event ButtonEventHandler OnButton9Pressed;
		/// <summary>Stop.</summary>
		public event ButtonEventHandler OnButton10Pressed;
		public event RotateEventHandler OnRotateRight;
		public event RotateEventHandler OnRotateLeft;

		public void Dispose()
		{
			events.Dispose();
		}

		internal void RaiseButton(uint key)
		{
			ButtonEventHandler handler;
			switch (key)
			{
				case 1: handler = OnButton1Pressed; break;
				case 3: handler = OnButton3Pressed; break;
				case 4: handler = OnButton4Pressed; break;
				case 5: handler = OnButton5Pressed; break;
				case 6: handler = OnButton6Pressed; break;
				case 7: handler = OnButton7Pressed; break;
				case 8: handler = OnButton8Pressed; break;
				case 9: handler = OnButton9Pressed; break;
				case 10: handler = OnButton10Pressed; break;
				default: return;
			}
			if (handler != null) { handler(this, EventArgs.Empty); }
		}

		internal void RaiseRotate(int detents)
		{
			RotateEventHandler handler = detents > 0 ? OnRotateRight : OnRotateLeft;
			if (detents != 0 && handler != null)
			{
				handler(this, new RotateEventArgs((uint)Math.Abs(detents) - 1));
			}
		}

		private readonly EventThread events;
	}
}
