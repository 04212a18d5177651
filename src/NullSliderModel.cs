using System;

namespace Agilent.BELDEREX.GuiModels
{
	/// <summary>
	/// The model a frame holds before one is set: all values are 0, setting them does nothing and its
	/// events keep no handler.
	/// </summary>
	public class NullSliderModel : ISliderModel
	{
		public event EventHandler Changed
		{
			add { }
			remove { }
		}

		public event EventHandler ValueChanged
		{
			add { }
			remove { }
		}

		public int Min
		{
			get { return 0; }
			set { }
		}

		public int Max
		{
			get { return 0; }
			set { }
		}

		public int Value
		{
			get { return 0; }
			set { }
		}
	}
}
