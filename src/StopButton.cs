using System;
using System.Windows.Forms;
using KeyControl;


namespace Agilent.BELDEREX.GuiModels
{
	public
	class StopButton
		: IDisposable
	{

		#region Construction

		/// <summary>
		/// Initializes a new instance of the <see cref="StopButton"/> class and
		/// associates it with <see cref="Control"/>.
		/// </summary>
		/// <param name="receiver">A control associated with the stop button.</param>
		public
		StopButton( Control receiver )
		{
			// Any failure to set up the key filter is swallowed. The object then exists but never
			// raises Pressed, and Dispose skips the null keyControl.
			try
			{
				keyControl = new KeyControlFiltered( receiver, 1 );
				keyControl.OnButton10Pressed += new KeyControlFiltered.ButtonEventHandler( keyControl_Button10Pressed );
			}
			catch( Exception ) /* ignores any error */
			{}
		}
		#endregion


		#region Event

		/// <summary>
		/// Raised when the stop button is pressed.
		/// </summary>
		/// <remarks>
		/// This event is never raised when a control associated with which did not have
		/// "input focus" when the button was pressed.
		/// </remarks>
		public
		event EventHandler Pressed
		{
			add { onStopButtonPressed += value; }
			remove { onStopButtonPressed -= value; }
		}
		
		#endregion


		#region IDisposable Implementation

		public
		void Dispose()
		{
			if( keyControl != null ) { keyControl.Dispose(); }
		}
		#endregion


		#region Helper Methods

		private
		void keyControl_Button10Pressed( object sender, EventArgs e )
		{
			// Only the key reported as button 10 is mapped to the stop event.
			if( onStopButtonPressed != null ) { onStopButtonPressed( this, e ); }
		}
		#endregion


		#region Private Members

		private KeyControlFiltered keyControl;

		private EventHandler onStopButtonPressed;
		
		#endregion
	}
}
