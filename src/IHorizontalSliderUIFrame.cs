using System;

namespace Agilent.BELDEREX.GuiModels
{
	/// <summary>
	/// A slider frame that lays its knob and ticks out along X; HorizontalSliderUISurface takes only these.
	/// </summary>
	public interface IHorizontalSliderUIFrame : ISliderUIFrame
	{
	}
}
