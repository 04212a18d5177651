/*
 * Renders onto a Graphics, maps a Point to a SliderUIHitTestResult and tracks the enabled and
 * knob-dragged state; SetFrame supplies the ISliderUIFrame geometry it works from.
 */
using System;
using System.Drawing;

namespace Agilent.BELDEREX.GuiModels
{
	public interface ISliderUISurface
	{
		#region Properties -------------------------------------------------
		Boolean Enabled { get; set; }
		Boolean KnobDragged { get; set; }
		#endregion Properties

		#region Methods ----------------------------------------------------
		SliderUIHitTestResult HitTest(Point location);
		void SetFrame(ISliderUIFrame frame);
		void Render(Graphics graphics);
		#endregion Methods
	}
}
