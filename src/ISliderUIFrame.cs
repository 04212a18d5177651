/*
 * Slider geometry in float coordinates: the knob point, the rail rectangle and read-only tick
 * points. SetModel attaches an ISliderModel, Update refreshes the geometry and Changed signals a
 * new layout; ISliderUISurface takes the frame through SetFrame.
 */
using System;
using System.Collections.ObjectModel;
using System.Drawing;

namespace Agilent.BELDEREX.GuiModels
{
	public interface ISliderUIFrame
	{
		#region Properties -------------------------------------------------
		PointF Knob { get; }
		RectangleF KnobRail { get; }
		ReadOnlyCollection<PointF> Ticks { get; }
		#endregion Properties

		#region Methods ----------------------------------------------------
		void Update();
		void SetModel(ISliderModel model);
		#endregion Methods

		#region Events -----------------------------------------------------
		event EventHandler Changed;
		#endregion Events
	}
}
