// Stand-in for the instrument's front-panel key/knob/LED device, which this machine lacks.
// FrontPanel lets a caller on this machine be the panel; each live KeyControlFiltered and
// KeyControlDirect raises its events from one long-lived thread of its own, none after Dispose.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Threading;

namespace KeyControl
{
	/// <summary>
	/// Works the front panel: every call reaches all live device instances, each on its own thread.
	/// </summary>
	public static class FrontPanel
	{
		/// <summary>Presses and releases key <paramref name="key"/> (1 knob push, 3 to 9 soft keys, 10 Stop).</summary>
		public static void PressKey(uint key)
		{
			Post(device => { KeyControlFiltered filtered = device as KeyControlFiltered; if (filtered != null) filtered.RaiseButton(key); });
		}

		/// <summary>Turns the knob by <paramref name="detents"/>: right when positive, left when negative.</summary>
		public static void TurnKnob(int detents)
		{
			Post(device => { KeyControlFiltered filtered = device as KeyControlFiltered; if (filtered != null) filtered.RaiseRotate(detents); });
		}

		/// <summary>Sends a direct event, as the device reports a key or state change.</summary>
		public static void SendDirectEvent(uint key, uint param, uint action)
		{
			Post(device => { KeyControlDirect direct = device as KeyControlDirect; if (direct != null) direct.RaiseDirect(key, param, action); });
		}

		private static void Post(Action<object> raise)
		{
			lock (Live)
			{
				foreach (EventThread events in Live) { events.Post(raise); }
			}
		}

		internal static readonly List<EventThread> Live = new List<EventThread>();
	}

	/// <summary>
	/// The one thread from which a device instance raises its events, in the order they were sent.
	/// </summary>
	internal sealed class EventThread
	{
		public EventThread(object device)
		{
			this.device = device;
			Thread thread = new Thread(Run);
			thread.IsBackground = true;
			thread.Name = "KeyControl " + device.GetType().Name;
			thread.Start();
			lock (FrontPanel.Live) { FrontPanel.Live.Add(this); }
		}

		public void Post(Action<object> raise)
		{
			queue.Add(raise);
		}

		public void Dispose()
		{
			lock (FrontPanel.Live)
			{
				if (disposed) { return; }
				disposed = true;
				FrontPanel.Live.Remove(this);
				queue.CompleteAdding();
			}
		}

		private void Run()
		{
			foreach (Action<object> raise in queue.GetConsumingEnumerable())
			{
				if (disposed) { break; }
				try { raise(device); }
				catch (Exception e) { Console.Error.WriteLine(e); }
			}
		}

		private readonly object device;
		private readonly BlockingCollection<Action<object>> queue = new BlockingCollection<Action<object>>();
		private volatile bool disposed;
	}
}
