using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Drawing;

namespace Agilent.BELDEREX.GuiModels
{
	/// <summary>
	/// The frame a surface holds before one is set: empty geometry, no ticks, and a Changed event
	/// that keeps no handler.
	/// </summary>
	public class NullSliderUIFrame : ISliderUIFrame
	{
		private static readonly ReadOnlyCollection<PointF> noTicks = new List<PointF>().AsReadOnly();

		public event EventHandler Changed
		{
			add { }
			remove { }
		}

		public PointF Knob
		{
			get { return PointF.Empty; }
		}

		public RectangleF KnobRail
		{
			get { return RectangleF.Empty; }
		}

		public ReadOnlyCollection<PointF> Ticks
		{
			get { return noTicks; }
		}

		public void Update()
		{
		}

		public void SetModel( ISliderModel model )
		{
		}
	}
}
