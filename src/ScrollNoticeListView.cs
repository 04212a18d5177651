/*
 * Extends ListView to raise Scrolled on every horizontal or vertical scroll message, before the
 * base list view handles that message.
 */
using System;
using System.Windows.Forms;


namespace Agilent.BELDEREX.GuiModels
{
	public
	class ScrollNoticeListView
		: ListView
	{
		#region Win32 Constants


		private const int WM_HSCROLL = 0x0114;

		private const int WM_VSCROLL = 0x0115;
		
		#endregion


		public
		ScrollNoticeListView()
		{
			// Starting the delegate with an empty handler keeps it non-null, so WndProc can invoke
			// it without a null check even when nobody subscribed.
			scrolled = new EventHandler( Fallback );
		}


		#region Public Events

		public
		event EventHandler Scrolled
		{
			add { scrolled += value; }
			remove { scrolled -= value; }
		}

		#endregion



		#region Overrides

		protected override
		void WndProc( ref Message m )
		{
			switch( m.Msg )
			{
			case WM_HSCROLL:
				scrolled( this, EventArgs.Empty );
				break;

			case WM_VSCROLL:
				scrolled( this, EventArgs.Empty );
				break;

			default:
				break;
			}
			base.WndProc( ref m );
		}
		#endregion


		#region Strigified Pseudo Delegate

		private static
		void Fallback( object sender, EventArgs args )
		{}
		#endregion


		#region Private Members


		private EventHandler scrolled;

		#endregion


	}
}
