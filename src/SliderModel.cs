using System;

namespace Agilent.BELDEREX.GuiModels
{
	/// <summary>
	/// Holds a bounded integer with 0 &lt;= Min &lt;= Value &lt;= Max. Changed fires on any change
	/// to the three, and ValueChanged fires only when Value moves, including when a new bound
	/// clamps it.
	/// </summary>
	public class SliderModel : ISliderModel
	{
		private event EventHandler onChanged;
		private event EventHandler onValueChanged;

		private static void Fallback( object sender, EventArgs args )
		{
		}

		// Member Fields
		private int min;
		private int max;
		private int value;

		public SliderModel()
		{
			// Constructor
			this.min = 0;
			this.max = 1;
			this.value = 0;
			// No-op handlers keep both events non-null, so the setters invoke them without checks.
			this.onChanged = new EventHandler( Fallback );
			this.onValueChanged = new EventHandler( Fallback );
		}

		public event EventHandler Changed
		{
			add { this.onChanged += value; }
			remove { this.onChanged -= value; }
		}

		public event EventHandler ValueChanged
		{
			add { this.onValueChanged += value; }
			remove { this.onValueChanged -= value; }
		}

		public int Min
		{
			get { return this.min; }
			set
			{
				// Assigning the current value does nothing and raises no event.
				if( this.min == value ) return;

				if( value < 0 || this.max < value ) throw new ArgumentException();
				this.min = value;

				bool changed = false;
				if( this.value < this.min ) {
					this.value = this.min;
					changed = true;
				}

				this.onChanged.Invoke( this, EventArgs.Empty );
				if( changed ) this.onValueChanged.Invoke( this, EventArgs.Empty );
			}
		}

		public int Max
		{
			get { return this.max; }
			set
			{
				if( this.max == value ) return;

				if( value < this.min ) throw new ArgumentException();
				this.max = value;

				bool changed = false;
				// Example: with a range of 0..10 and Value 8, setting Max to 5 pulls Value down to
				// 5 and raises Changed, then ValueChanged.
				if( this.max < this.value ) {
					this.value = this.max;
					changed = true;
				}

				this.onChanged.Invoke( this, EventArgs.Empty );
				if( changed ) this.onValueChanged.Invoke( this, EventArgs.Empty );
			}
		}

		public int Value
		{
			get { return this.value; }
			set
			{
				if( this.value == value ) return;

				// Out-of-range values throw an exception instead of being clamped.
				if( value < this.min || this.max < value ) throw new ArgumentException();
				this.value = value;

				this.onChanged.Invoke( this, EventArgs.Empty );
				this.onValueChanged.Invoke( this, EventArgs.Empty );
			}
		}
	}
}
