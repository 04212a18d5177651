using System.Drawing;
using System.Threading;
using Agilent.BELDEREX;




namespace Agilent.BELDEREX.GuiModels
{
	/// <summary>
	/// This class calls <see cref="ProgressIndicatorForm"/> class from non-UI thread.
	/// </summary>
	/// <remarks>
	/// <para>
	/// While any thread other than UI thread which owns the UI controls can not
	/// manipulate them. So this class is to manage the life span of the indicator
	/// easier.
	/// </para>
	/// </remarks>
	public
	class ProgressIndicatorLauncher
	{
		#region Private Members

		private ProgressIndicatorForm indicator;

		private Rectangle layoutNorm;

		private ManualResetEvent readyEvent;

		private readonly object sync;

		#endregion


		#region Construction

		public
		ProgressIndicatorLauncher( Rectangle layoutNorm )
		{
			indicator = null;
			this.layoutNorm = layoutNorm;
			readyEvent = new ManualResetEvent( false );
			sync = new object();
		}

		public
		ProgressIndicatorLauncher()
			: this( Rectangle.Empty )
		{}

		#endregion


		#region Methods

		/// <summary>
		/// Thie method creates a new thread and shows the indicator.
		/// </summary>
		/// <returns>An instance of <see cref="ProgressIndicatorForm"/>.</returns>
		public
		IProgressIndicator ShowProgressIndicator()
		{
			// The indicator runs its own message loop on a separate STA thread, since WinForms
			// forms need STA. As a background thread it won't keep the process alive.
			Thread thread = new Thread( ShowIndicator );
			thread.IsBackground = true;
			thread.SetApartmentState( ApartmentState.STA );
			thread.Start();

			// Blocks until the worker has created the form, so the returned indicator is never the
			// null it holds before.
			readyEvent.WaitOne();
			return indicator;
		}
		
		#endregion


		#region Helper Methods

		private
		void ShowIndicator()
		{
			lock( sync )
			{
				// A second call while a dialog is still open returns at once without setting the
				// event; the caller then goes on waiting until that dialog closes.
				if( indicator != null ) { return; }
				indicator = new ProgressIndicatorForm();
				readyEvent.Set();
			}

			// Rectangle.Empty means no layout was given, so the default start position is kept.
			// Otherwise the form is centered: for example a 400-wide area at Left 100 with a
			// 200-wide form gives Left = 100 + (400 - 200) / 2 = 200.
			if( layoutNorm != Rectangle.Empty )
			{
				indicator.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
				indicator.Left = layoutNorm.Left + ( ( layoutNorm.Width - indicator.Width ) / 2 );
				indicator.Top = layoutNorm.Top + ( ( layoutNorm.Height - indicator.Height ) / 2 );
			}
			indicator.ShowDialog();

			// Clearing under the lock lets a later ShowProgressIndicator open a fresh form, and
			// the reset makes the next caller wait again.
			lock( sync )
			{
				indicator = null;
				readyEvent.Reset();
			}
		}
		
		#endregion
	}
}
