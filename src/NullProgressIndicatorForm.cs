/*
 * Supplies a progress indicator that shows nothing. Both ShowDialog overloads return OK at once,
 * every progress and message call is ignored, and IsAborting stays false, so callers can run the
 * same progress code with no window.
 */
using System.Windows.Forms;


namespace Agilent.BELDEREX.GuiModels
{
	/// <summary>
	/// An implementation of <see cref="IProgressIndicator"/> which does nothing.
	/// </summary>
	public
	class NullProgressIndicatorForm
		: IProgressIndicator
	{
		public
		NullProgressIndicatorForm()
		{}


		#region IProgressIndicator Members

		public
		DialogResult ShowDialog()
		{
			return DialogResult.OK;
		}


		public
		DialogResult ShowDialog( IWin32Window owner )
		{
			return DialogResult.OK;
		}


		public
		void Begin( int minimum, int maximum )
		{}


		public
		void SetRange( int minimum, int maximum )
		{}


		public
		void SetValue( int val )
		{}


		public
		void SetStep( int step )
		{}


		public
		void PerformStep()
		{}


		public
		void PerformStepEvents( string message )
		{}


		public
		void SetMessage( string message )
		{}


		public
		void SetCancelVisible( bool visible )
		{}


		public
		void End()
		{}


		public
		bool IsAborting
		{
			// This is always false, so a loop that polls it to cancel runs to its end.
			get { return false; }
		}

		#endregion
	}
}
