using System;
using System.Drawing.Drawing2D;

namespace Agilent.BELDEREX.GuiModels
{
	public class SliderUIHitTestResult
	{
		public enum ResultType
		{
			Tick = 0,
			// Knobの真上の領域
			Knob = 1
		}

		// Member Fields
		private ResultType type;
		private int nearestTick;

		/// <summary>
		/// nearestTick is the index of the tick closest to the hit point (0 at Min), not a value.
		/// </summary>
		public SliderUIHitTestResult( ResultType type, int nearestTick )
		{
			// Constructor
			this.type = type;
			this.nearestTick = nearestTick;
		}

		public ResultType Type
		{
			get { return this.type; }
		}

		public int NearestTick
		{
			get { return this.nearestTick; }
		}
	}
}
