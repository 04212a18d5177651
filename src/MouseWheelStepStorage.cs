using System;
using System.Windows.Forms;
using System.Timers;

namespace Agilent.BELDEREX.GuiModels {
	/// <summary>
	/// Summary description for MouseWheelStepStorage.
	/// </summary>
	public class MouseWheelStepStorage : INumericValueStepStorage {
		private int storagePeriodOfMillsecond;
		private volatile int step;
		private Control sync;
		private System.Timers.Timer timer;
		private NumericValueStepStoragePeriodElapsedEventHandler onElapsed;

		/// <summary>
		/// The period goes to System.Timers.Timer, which rejects values &lt;= 0; that shows only on
		/// the first Store.
		/// </summary>
		public MouseWheelStepStorage(int storagePeriodOfMillsecond)
		{
			this.storagePeriodOfMillsecond = storagePeriodOfMillsecond;
			this.step = 0;
			this.sync = null;
			this.timer = null;
			// Starts with a no-op handler, so onElapsed is never null when raised.
			this.onElapsed = new NumericValueStepStoragePeriodElapsedEventHandler(Fallback);
		}

		public event NumericValueStepStoragePeriodElapsedEventHandler StoragePeriodElapsed
		{
			add
			{
				this.onElapsed += value;
			}
			remove
			{
				this.onElapsed -= value;
			}
		}

		public int StoragePeriodOfMillsecond {
			get { return this.storagePeriodOfMillsecond; }
		}

		/// <summary>
		/// Can be set once; Store throws until a non-null control is set.
		/// </summary>
		public void SetSynchronizingObject(Control sync) {
			// In this implementation, this object is able to communicate with only one GUI.
			if (this.sync != null) {
				throw new InvalidOperationException();
			}
			this.sync = sync;
		}

		public void Store(int step) {
			// Need to care thread safiness.
			if (this.sync == null) {
				throw new InvalidOperationException();
			}

			// Steps add up while a timer is pending: +120, +120, -120 within one period give a
			// single event carrying 120.
			this.step += step;

			if (this.timer == null) {
				this.timer = new System.Timers.Timer(this.storagePeriodOfMillsecond);
				// One-shot: after it fires, the next Store starts a fresh timer.
				this.timer.AutoReset = false;
				this.timer.Elapsed += new ElapsedEventHandler(this.timer_Elapsed);
				this.timer.Start();
			}
		}

		/// <summary>
		/// Delivers the pending sum at once on the caller's thread; does nothing when no timer is
		/// pending.
		/// </summary>
		public void ForceElapsed() {
			if (this.timer != null) {
				this.timer.Stop();
				this.timer.Elapsed -= new ElapsedEventHandler(this.timer_Elapsed);
				this.timer.Dispose();
				this.timer = null;
				this.onElapsed(this, new NumericValueStepStoragePeriodElapsedEventArgs(this.step));
				this.step = 0;
			}
		}

		private void Notify() {
			// Need to care thread safiness. GUI thread is used.
			// A call already queued when ForceElapsed delivered the steps finds no timer, or a newer
			// one that Store started and that has not fired yet; it leaves both alone.
			if (this.timer == null || this.timer.Enabled) {
				return;
			}
			this.timer.Elapsed -= new ElapsedEventHandler(this.timer_Elapsed);
			this.timer.Dispose();
			this.timer = null;
			this.onElapsed(this, new NumericValueStepStoragePeriodElapsedEventArgs(this.step));
			this.step = 0;
		}

		private void timer_Elapsed(object sender, ElapsedEventArgs args) {
			// Need to care thread safiness.
			if (this.sync.InvokeRequired) {
				// Invoke runs Notify on the thread owning sync and blocks the timer thread until
				// the handlers return.
				this.sync.Invoke(new MethodInvoker(this.Notify));
			}
			else {
				this.Notify();
			}
		}


		private static void Fallback(object sender, NumericValueStepStoragePeriodElapsedEventArgs args) {
		}
	}
}
