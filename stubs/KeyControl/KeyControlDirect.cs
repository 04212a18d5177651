// Stand-in for the instrument's front-panel key/knob/LED device: the LEDs and direct events.
// The LED state is one per process, as one device; the receiver is taken but not used.
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace KeyControl
{
	/// <summary>Key codes of direct events (the stand-in's own numbering).</summary>
	public enum HardKeys : uint
	{
		CTRL_FN4 = 0x24
	}

	public static class Key
	{
		/// <summary>Actions of direct events (the stand-in's own numbering).</summary>
		public enum EventCheck : uint
		{
			BUTTON_DOWN_UP = 3
		}
	}

	public class KeyControlDirect : IDisposable
	{
		public delegate void DirectEventHandler(object sender, DirectEventArgs e);

		public class DirectEventArgs : EventArgs
		{
			public DirectEventArgs(uint key, uint param, uint action)
			{
				this.key = key;
				this.param = param;
				this.action = action;
			}

			public uint Key { get { return key; } }
			public uint Param { get { return param; } }
			public uint Action { get { return action; } }

			private readonly uint key, param, action;
		}

		public KeyControlDirect(Control receiver)
		{
			events = new EventThread(this);
		}

		public event DirectEventHandler OnDirectEvent;

		public void SetLEDOn(uint led, bool on)
		{
			lock (Lit)
			{
				if (on) { Lit.Add(led); } else { Lit.Remove(led); }
			}
		}

		/// <summary>Copies the device's LED state into this instance, for GetLEDState.</summary>
		public void RefreshLEDState()
		{
			lock (Lit) { copy = new HashSet<uint>(Lit); }
		}

		public bool GetLEDState(uint led)
		{
			return copy.Contains(led);
		}

		public void Dispose()
		{
			events.Dispose();
		}

		internal void RaiseDirect(uint key, uint param, uint action)
		{
			DirectEventHandler handler = OnDirectEvent;
			if (handler != null) { handler(this, new DirectEventArgs(key, param, action)); }
		}

		private static readonly HashSet<uint> Lit = new HashSet<uint>();
		private HashSet<uint> copy = new HashSet<uint>();
		private readonly EventThread events;
	}
}
