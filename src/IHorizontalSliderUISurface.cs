using System;

namespace Agilent.BELDEREX.GuiModels
{
	/// <summary>
	/// A slider surface that draws and hit-tests along X.
	/// </summary>
	public interface IHorizontalSliderUISurface : ISliderUISurface
	{
	}
}
