/*
 * Horizontal slider control that keeps its range and value in a SliderModel and delegates drawing,
 * hit testing and layout to a SliderUI. Mouse input arrives through a MouseTracker. Pressing on a
 * tick jumps the value there, and pressing the knob starts a drag that follows the pointer tick by
 * tick. Ending or aborting the drag releases the knob, and each of these changes repaints the
 * control.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

namespace Agilent.BELDEREX.GuiModels
{
	public class Slider : Control, ISlider
	{
		private void tracker_Tracked(object sender, MouseTrackedEventArgs args)
		{
			// 無効状態の場合は, 何もしない
			if( !this.gui.Enabled ) return;

			switch( args.State ) {
				case MouseTrackState.Down:
					// 左ボタンが押された
					if( args.LeftButton ) {
						// The tick index counts from 0 at Min, so with Min 2 and NearestTick 3 the
						// value becomes 5.
						SliderUIHitTestResult result = this.gui.HitTest( args.Location );
						switch( result.Type ) {
							case SliderUIHitTestResult.ResultType.Tick:
								// AreaをPush
								this.model.Value = this.model.Min + result.NearestTick;
								Invalidate();
								break;
							case SliderUIHitTestResult.ResultType.Knob:
								// Knobをドラッグ状態にする
								this.gui.KnobDragged = true;
								Invalidate();
								break;
						}
					}
					break;
				case MouseTrackState.DragMove:
					// Knobドラッグ中
					if( this.gui.KnobDragged ) {
						SliderUIHitTestResult result = this.gui.HitTest( args.Location );
						int newValue = this.model.Min + result.NearestTick;
						// The value is written only when the tick actually changes, which avoids a
						// repaint and event on every mouse move.
						if( this.model.Value != newValue ) {
							// Valueが移動した
							this.model.Value = newValue;
							Invalidate();
						}
					}
					break;
				case MouseTrackState.DragEnd:
				case MouseTrackState.DragAbort:
					// ドラッグを終了した
					this.gui.KnobDragged = false;
					Invalidate();
					break;
			}
		}

		// Member Fields
		private SliderModel model;
		private SliderUI gui;
		private MouseTracker tracker;

		public Slider() : base()
		{
			// コントロールのレンダリング方法を, 常にバッファを使用するように設定します.
			this.DoubleBuffered = true;

			// Slider Modelを生成
			this.model = new SliderModel();

			// Slider Guiを生成
			this.gui = SliderUIProvider.Create( new SliderUIFrame.GetSizeMethod( this.GetSize ) );
			// Modelを関連付け
			this.gui.SetModel( this.model );

			// MouseTrackerを生成
			this.tracker = new MouseTracker( this );
			// Handle Tracked Event
			this.tracker.Tracked += new MouseTrackedEventHandler( this.tracker_Tracked );
		}

		public event EventHandler ValueChanged
		{
			add { this.model.ValueChanged += value; }
			remove { this.model.ValueChanged -= value; }
		}

		/// <summary>
		/// The model's rules apply here: a Minimum above Maximum or below 0 throws
		/// ArgumentException. To move the range upward, set Maximum first. From 0..1, setting
		/// Minimum to 10 throws, but setting Maximum to 20 and then Minimum to 10 works.
		/// </summary>
		public int Minimum
		{
			get { return this.model.Min; }
			set { this.model.Min = value; Invalidate(); }
		}

		public int Maximum
		{
			get { return this.model.Max; }
			set { this.model.Max = value; Invalidate(); }
		}

		public int Value
		{
			get { return this.model.Value; }
			set { this.model.Value = value; Invalidate(); }
		}

		protected override void OnEnabledChanged(EventArgs e)
		{
			base.OnEnabledChanged(e);

			if( this.gui.Enabled != this.Enabled ) {
				this.gui.Enabled = this.Enabled;
				Invalidate();
			}
		}

		protected override void OnHandleCreated(EventArgs e)
		{
			base.OnHandleCreated(e);
			// Recomputes the layout from the current size once a handle exists, and again on every
			// resize.
			this.gui.Update();
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);
			this.gui.Render( e.Graphics );
		}

		protected override void OnSizeChanged(EventArgs e)
		{
			base.OnSizeChanged(e);
			this.gui.Update();
		}

		private Size GetSize()
		{
			return this.Size;
		}
	}
}
