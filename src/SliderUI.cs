using System;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace Agilent.BELDEREX.GuiModels
{
	/// <summary>
	/// Facade over a frame and a surface. The frame takes the model and recomputes the layout on
	/// Update. The surface draws, hit tests, and holds the enabled and knob-dragging state. The
	/// constructor rejects null parts and hands the frame to the surface.
	/// </summary>
	public class SliderUI
	{
		// Member Fields
		private ISliderUIFrame frame;
		private ISliderUISurface surface;

		public delegate Size GetSizeMethod();

		public SliderUI( ISliderUIFrame frame, ISliderUISurface surface )
		{
			// Constructor
			if( frame == null || surface == null ) throw new ArgumentNullException();
			this.frame = frame;
			this.surface = surface;
			this.surface.SetFrame( this.frame );
		}

		public bool Enabled
		{
			get { return this.surface.Enabled; }
			set { this.surface.Enabled = value; }
		}

		public bool KnobDragged
		{
			get { return this.surface.KnobDragged; }
			set { this.surface.KnobDragged = value; }
		}

		public SliderUIHitTestResult HitTest( Point location )
		{
			return this.surface.HitTest( location );
		}

		public void Update()
		{
			this.frame.Update();
		}

		public void SetModel( SliderModel model )
		{
			if( model == null ) throw new ArgumentNullException();
			this.frame.SetModel( model );
		}

		public void Render( Graphics graphics )
		{
			this.surface.Render( graphics );
		}
	}
}
