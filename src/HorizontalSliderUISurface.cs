/*
 * Turns a horizontal slider frame's layout points into rectangles, paints them with GDI+, and maps
 * mouse locations back to tick indices. SetFrame accepts only an IHorizontalSliderUIFrame, moves
 * the Changed subscription to it and rebuilds. Each later frame change rebuilds the 1-by-1 tick
 * squares, a rail 4 high centred on the frame's rail line, and a fixed 16-by-8 knob centred on the
 * frame's knob point. Render draws ticks, then rail, then knob. Outlines are black when enabled
 * and gray when not, and the knob gets a lighter fill while KnobDragged is set.
 */
using System;
using System.Collections.Generic;
using System.Drawing;

namespace Agilent.BELDEREX.GuiModels
{
    public class HorizontalSliderUISurface : IHorizontalSliderUISurface
    {
        const int tickRadius = 1;
        const int knobRailHeight = 4;

        /// <summary>
        /// Only the Size of this rectangle is used; the knob's location is recomputed around the
        /// frame's knob point on each update.
        /// </summary>
        static readonly Rectangle knobRectangle = new Rectangle(new Point(), new Size(16, 8));

        ISliderUIFrame frame;
        List<RectangleF> ticks;
        RectangleF knobRail;
        RectangleF knob;
        bool       knobDragged;
        bool       enabled;

        #region Constructor

        public HorizontalSliderUISurface()
        {
            // Starting with a NullSliderUIFrame means SetFrame can unsubscribe from the previous
            // frame without a null check.
            this.frame = new NullSliderUIFrame();
            this.ticks = new List<RectangleF>();

            this.knobRail = new RectangleF();
            this.knobDragged = false;

            this.enabled = true;
        }

        #endregion

        #region Property

        public bool Enabled
        {
            get { return this.enabled; }
            set 
            {
                this.enabled = value;
                // Disabling ends any drag, so Render goes back to the normal knob fill and the
                // gray outline.
                if(!this.enabled && this.knobDragged)
                {
                    this.knobDragged = false;
                }
            }
        }

        public bool KnobDragged
        {
            get { return this.knobDragged; }
            set { this.knobDragged = value; }
        }
        #endregion

        #region Public Method

        public SliderUIHitTestResult HitTest(Point location)
        {
            // The location becomes a zero-size rectangle to test against the knob. Both results
            // carry the nearest tick index; a knob hit is told apart only by its result type.
            if(this.knob.IntersectsWith(new Rectangle(location, new Size())))
            {
                return new SliderUIHitTestResult(SliderUIHitTestResult.ResultType.Knob, GetNearestTick(location));
            }
            else
            {
                return new SliderUIHitTestResult(SliderUIHitTestResult.ResultType.Tick, GetNearestTick(location));
            }

        }

        public void SetFrame(ISliderUIFrame frame)
        {
            IHorizontalSliderUIFrame hFrame = frame as IHorizontalSliderUIFrame;

            // Frames without the horizontal interface are rejected before the old subscription is
            // touched, so the current frame stays attached.
            if(hFrame == null) throw new ArgumentException();

            this.frame.Changed -= frame_Changed;

            this.frame = hFrame;

            this.frame.Changed += frame_Changed;

            this.Update();
        }

        public void Render(Graphics graphics)
        {
            //draw ticks
            for(int i = 0; i < this.ticks.Count; ++i)
            {
                RectangleF tick = this.ticks[i];

                graphics.DrawRectangle(GetLinePen(), tick.X, tick.Y, tick.Width, tick.Height);
            }

            //fill knob
            using(SolidBrush knobFrameBrush = new SolidBrush(SystemColors.ControlLightLight))
            {
                // The rail is painted before the knob so the knob covers the rail where they
                // overlap; each fill comes before its outline so the outline stays visible.
                using (SolidBrush controlBrush = new SolidBrush(SystemColors.Control))
                {
                    //draw kob rail
                    graphics.FillRectangle(controlBrush, this.knobRail);
                    graphics.DrawRectangle(GetLinePen(), this.knobRail.X, this.knobRail.Y, this.knobRail.Width, this.knobRail.Height);

                    //draw knob
                    graphics.FillRectangle(this.knobDragged ? knobFrameBrush : controlBrush, this.knob);
                    graphics.DrawRectangle(GetLinePen(), this.knob.X, this.knob.Y, this.knob.Width, this.knob.Height);

                }
            }
        }

        #endregion

        #region Private Method

        Pen GetLinePen()
        {
            // Pens.Black and Pens.Gray are shared system pens, so Render uses them without
            // disposing.
            return this.enabled ? Pens.Black : Pens.Gray;
        }

        int GetNearestTick(Point location)
        {
            // The scan assumes ticks are ordered by increasing X and needs at least one tick,
            // since Ticks[0] is read first. It stops at the first tick farther away than the one
            // before it. For example, with ticks at 10, 30 and 50 and x 35, the distances are 25,
            // 5 and 15, so it returns 1. At x 20 the equal distances 10 and 10 do not stop the
            // scan, so the right-hand tick 1 wins.
            float min = Math.Abs(this.frame.Ticks[0].X - location.X);

            int i=0;
            for(i=1; i < this.frame.Ticks.Count; ++i)
            {
                PointF tick = this.frame.Ticks[i];

                float diff = Math.Abs(tick.X - location.X);

                if(min < diff)
                {
                    return i - 1;
                }

                min = diff;
            }

            // Reached when distances keep shrinking to the end, so the last tick is nearest.
            return this.frame.Ticks.Count-1;
        }

        void Update()
        {
            UpdateTicks();
            UpdateKnobRail();
            UpdateKnob();
        }

        void UpdateTicks()
        {
            this.ticks.Clear();

            for(int i = 0; i < this.frame.Ticks.Count; ++i)
            {
                PointF tick = this.frame.Ticks[i];

                // Each tick square has its top-left corner on the tick point; it is not centred on
                // it.
                this.ticks.Add(new RectangleF(new PointF(tick.X, tick.Y), 
                                              new SizeF(tickRadius, tickRadius)));
            }

        }

        void UpdateKnobRail()
        {
            // For example, a frame rail at Y 20 gives a rectangle from Y 18 with height 4, centred
            // on the rail line.
            this.knobRail = new RectangleF(new PointF(this.frame.KnobRail.X,
                                                     this.frame.KnobRail.Y - (knobRailHeight/2)),
                                          new SizeF(this.frame.KnobRail.Width, knobRailHeight));
        }

        void UpdateKnob()
        {
            // For example, a frame knob at (50, 20) gives a 16-by-8 rectangle starting at (42,
            // 16).
            this.knob = new RectangleF(new PointF(this.frame.Knob.X - (knobRectangle.Width/2), this.frame.Knob.Y - (knobRectangle.Height/2)),
                                       knobRectangle.Size);
        }

        void frame_Changed(object sender, EventArgs args)
        {
            Update();
        }
        #endregion
    }
}
