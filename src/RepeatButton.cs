/*
 * Turns a held left mouse button into repeated RepeatClick events. OnMouseDown marks the button as
 * held and starts a one-shot timer for Delay. Each tick is handed to the UI thread, discards its
 * own timer and, if the button is still held, raises RepeatClick and starts a fresh one-shot timer
 * for Interval. A left-button release or any capture change while held resets the state and
 * disposes the pending timer, so a later tick finds nothing to do.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Timers;

namespace Agilent.BELDEREX.GuiModels
{
	public class RepeatButton : System.Windows.Forms.Button
	{
		#region member-variables

		/// <summary>
		/// Milliseconds before the first repeat, 100 by default.
		/// </summary>
		private int delay;
		/// <summary>
		/// Milliseconds between later repeats, 100 by default.
		/// </summary>
		private int interval;
		private ButtonState state;
		private System.Timers.Timer timer;
		private System.EventHandler onRepeatClick;

		#endregion

		#region constructor-method

		public RepeatButton() : base()
		{
			this.delay = 100;
			this.interval = 100;
			this.state = ButtonState.Normal;
			this.timer = null;
			// Starts with a no-op handler so OnRepeatClick can invoke the delegate without a null
			// check; the private Fallback can never be removed from outside.
			this.onRepeatClick = new System.EventHandler(Fallback);
		}

		#endregion

		#region method

		protected override void OnMouseDown(System.Windows.Forms.MouseEventArgs mevent)
		{
			base.OnMouseDown(mevent);

			// マウスが左ボタンによってプッシュされたならば
			if( (mevent.Button & System.Windows.Forms.MouseButtons.Left) != 0 ) {

				// HoldDownの状態にして
				this.state = ButtonState.HoldDown;

				// 前回のGarbageを掃除して
				if( this.timer != null ) {
					// Dropping any leftover timer first keeps at most one timer alive per button.
					this.timer.Stop();
					this.timer.Dispose();
					this.timer = null;
				}

				// Timerを起動する
				this.timer = new System.Timers.Timer( this.delay );
				// One-shot: every later tick is scheduled by hand from ElapsedDelay or
				// ElapsedInterval, only after the held-state check passes.
				this.timer.AutoReset = false;
				this.timer.Elapsed += new System.Timers.ElapsedEventHandler( this.timer_ElapsedDelay );
				this.timer.Start();
			}
		}

		protected override void OnMouseCaptureChanged(EventArgs e)
		{
			base.OnMouseCaptureChanged(e);

			// プッシュされているならば
			if( this.state == ButtonState.HoldDown ) {

				// Normalに戻して
				this.state = ButtonState.Normal;

				// Timerを停止する
				if( this.timer != null ) {
					this.timer.Stop();
					this.timer.Dispose();
					this.timer = null;
				}
			}
		}

		protected override void OnMouseUp(System.Windows.Forms.MouseEventArgs mevent)
		{
			base.OnMouseUp(mevent);

			// マウスが左ボタンによってリリースされたならば
			if( (mevent.Button & System.Windows.Forms.MouseButtons.Left) != 0 ) {

				// Normalに戻して
				this.state = ButtonState.Normal;

				// Timerを停止する
				if( this.timer != null ) {
					this.timer.Stop();
					this.timer.Dispose();
					this.timer = null;
				}
			}
		}

		/// <summary>
		/// Runs on the UI thread. The state check is what ends the chain: a release before this
		/// tick leaves the state Normal, so no click is raised and no timer is started. With Delay
		/// 100 and Interval 100, holding for about 350 ms gives clicks near 100, 200 and 300 ms,
		/// each later by however long its handlers take.
		/// </summary>
		private void ElapsedDelay()
		{
			// Timerを停止する
			if( this.timer != null ) {
				this.timer.Stop();
				this.timer.Dispose();
				this.timer = null;
			}

			// 状態がHoldDownならば
			if( this.state == ButtonState.HoldDown ) {

				// Click実行
				OnRepeatClick();

				// Timerを起動する
				this.timer = new System.Timers.Timer( this.interval );
				this.timer.AutoReset = false;
				this.timer.Elapsed += new System.Timers.ElapsedEventHandler( this.timer_ElapsedInterval );
				this.timer.Start();
			}
		}

		private void ElapsedInterval()
		{
			// Timerを停止する
			if( this.timer != null ) {
				this.timer.Stop();
				this.timer.Dispose();
				this.timer = null;
			}

			// 状態がHoldDownならば
			if( this.state == ButtonState.HoldDown ) {

				// Click実行
				OnRepeatClick();

				// Timerを起動する
				this.timer = new System.Timers.Timer( this.interval );
				this.timer.AutoReset = false;
				this.timer.Elapsed += new System.Timers.ElapsedEventHandler( this.timer_ElapsedInterval );
				this.timer.Start();
			}
		}

		#endregion

		#region event

		[Category("Action")]
		public event System.EventHandler RepeatClick
		{
			add    { this.onRepeatClick += value; }
			remove { this.onRepeatClick -= value; }
		}

		#endregion

		#region property

		[Category("Behavior")]
		[DefaultValue(100)]
		public int Delay
		{
			get
			{
				return this.delay;
			}
			set
			{
				// Clamps to 1..int.MaxValue, so 0 or -5 become 1 ms.
				this.delay = value < minimumInterval ? minimumInterval : value > maximumInterval ? maximumInterval : value;
			}
		}

		[DefaultValue( 100 )]
		[Category("Behavior")]
		public int Interval
		{
			get
			{
				return this.interval;
			}
			set
			{
				this.interval = value < minimumInterval ? minimumInterval : value > maximumInterval ? maximumInterval : value;
			}
		}
		#endregion

		#region class-method

		private void timer_ElapsedDelay( object sender, ElapsedEventArgs args )
		{
			// System.Timers.Timer raises Elapsed on a thread-pool thread when no synchronizing
			// object is set, so the work is marshalled to the control's thread with a blocking
			// Invoke.
			if (this.InvokeRequired) 
			{
				this.Invoke(new MethodInvoker(this.ElapsedDelay));
				return;
			}

			this.ElapsedDelay();
		}

		private void timer_ElapsedInterval( object sender, ElapsedEventArgs args )
		{
			if (this.InvokeRequired) 
			{
				this.Invoke(new MethodInvoker(this.ElapsedInterval));
				return;
			}

			this.ElapsedInterval();
		}

		protected void OnRepeatClick()
		{
			// Handlers run on the UI thread, because both tick paths reach this call through the
			// marshalling in timer_ElapsedDelay and timer_ElapsedInterval.
			this.onRepeatClick.Invoke( this, System.EventArgs.Empty );
		}

		private static void Fallback(object sender, EventArgs args)
		{
		}
		#endregion

		#region constant

		private enum ButtonState
		{
			Normal,
			HoldDown
		}

		private const int minimumInterval = 1;
		private const int maximumInterval = int.MaxValue;

		#endregion
	}
}
