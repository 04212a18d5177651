/*
 * Works out the layout of a horizontal slider from an ISliderModel and the size given by the base
 * class. It produces a knob point, a rail of zero height and one tick for each integer step from
 * Min to Max. SetModel moves the Changed subscription to the new model and recomputes at once.
 * After that, each model change runs Update again, which rebuilds all three and then raises
 * OnChanged so listeners can read the new Knob, KnobRail and Ticks. Horizontal positions keep a
 * fixed margin of 10 on each side.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Drawing;

namespace Agilent.BELDEREX.GuiModels
{
    public class HorizontalSliderUIFrame : SliderUIFrame, IHorizontalSliderUIFrame
    {
        const int xMargin = 10;

        ISliderModel model;

        PointF knob;
        RectangleF knobRail;
        List<PointF> ticks;
        #region Constructor

        public HorizontalSliderUIFrame(GetSizeMethod getSize)
            :base(getSize)
        {
            // Starting with a NullSliderModel means SetModel can detach from the old model without
            // a null check.
            this.model = new NullSliderModel();

            this.knob = new PointF();
            this.knobRail = new RectangleF();
            this.ticks    = new List<PointF>();
        }

        #endregion

        #region Property

        public override PointF Knob
        {
            get { return this.knob; }
        }

        public override RectangleF KnobRail
        {
            get { return this.knobRail; }
        }

        public override ReadOnlyCollection<PointF> Ticks
        {
            get { return this.ticks.AsReadOnly(); }
        }

        #endregion

        #region Public Method

        public override void Update()
        {
            this.knob = new PointF(CalcKnobX(), CalcKnobY());
            this.knobRail = new RectangleF(new PointF(xMargin, CalcKnobY()), new SizeF(CalcKnobRailWidth(), 0));
            
            this.ticks.Clear();

            float unit = CalcTickXUnit();
            int   y    = CalcTickY();

            // There are Max - Min + 1 ticks, and none if Max is below Min. For example, with Min
            // 0, Max 4 and width 100, the usable width is 80, the unit is 20, and the ticks fall
            // at x 10, 30, 50, 70 and 90.
            for (int i = 0, goal = this.model.Max - this.model.Min; i <= goal; ++i)
            {
                this.ticks.Add(new PointF(xMargin + (unit * i), y));
            }

            this.OnChanged();
        }

        public override void SetModel(ISliderModel model)
        {
            if (model == null) throw new ArgumentNullException();

            // Detaching first means the old model no longer triggers Update on this frame after
            // the swap.
            this.model.Changed -= model_Changed;

            this.model = model;

            this.model.Changed += model_Changed;

            this.Update();
        }

        #endregion

        #region Private Method

        float CalcKnobX()
        {
            // Knob X scales Value minus Min, so the knob sits on the tick of its value.
            return CalcTickXUnit() * (this.model.Value - this.model.Min) + xMargin;
        }

        float CalcKnobY()
        {
            return this.Size.Height / 3.0F;
        }

        int CalcKnobRailWidth()
        {
            int width = this.Size.Width - (xMargin * 2);

            return width >= 0 ? width : 0;
        }

        float CalcTickXUnit()
        {
            float width = this.Size.Width - (xMargin * 2);

            width = width < 0 ? 0 : width; 

            int goalCount = this.model.Max - this.model.Min;

            // When Max equals Min, dividing would be by zero, so the full width is returned; only
            // tick 0 exists then, and it sits at the margin.
            return goalCount == 0 ? width : width / goalCount;
        }

        int CalcTickY()
        {
            // Integer division puts ticks at two thirds of the height, below the rail and knob at
            // one third. For example, height 10 gives tick y 6 and knob y of about 3.33.
            return (this.Size.Height / 3) * 2;
        }

        void model_Changed(object sender, EventArgs args)
        {
            Update();
        }

        #endregion

    }
}
