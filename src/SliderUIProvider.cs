/*
 * Pairs a horizontal frame, which reads the control's size through method, with a horizontal
 * surface; a null method throws.
 */
using System;
using System.Windows.Forms;

namespace Agilent.BELDEREX.GuiModels
{
	public class SliderUIProvider
	{
		public static SliderUI Create( SliderUIFrame.GetSizeMethod method )
		{
			if( method == null ) throw new ArgumentNullException();

			return new SliderUI( new HorizontalSliderUIFrame( method ), new HorizontalSliderUISurface() );
		}
	}
}
