using System;
using System.Windows.Forms;
using System.Threading;
using KeyControl;


namespace Agilent.BELDEREX.GuiModels
{
	public
	class RotaryKnob
		: IDisposable
	{

		#region Public Members

		#region Classes, Enumerations and Delegates

		public
		class StepEventArgs
			: EventArgs
		{
			public StepEventArgs( uint step )
			{
				this.step = step;
			}


			public uint Step
			{
				get { return step; }
			}


			#region Private Members

			private readonly uint step;

			#endregion
		}
		
		
		public
		delegate void StepEventHandler( object sender, StepEventArgs e );

		#endregion

		#endregion


		#region Construction


		public
		RotaryKnob( Control receiver )
		{
			// Knob input is filtered through the receiver control; the events in this class are
			// raised only once handlers are attached.
			keyControl = new KeyControl.KeyControlFiltered( receiver, 1 );
			rotateRightDelegate = new RotateDelegate( RotateRight );
			rotateLeftDelegate = new RotateDelegate( RotateLeft );
			callback = new AsyncCallback( CallBack );
			handlersSemaphore = new Semaphore( 1, 1 );
			totalSteps = 0;
			invoking = false;
			disposed = false;
			onSteppedRight = onSteppedLeft = null;
			onClicked = null;
		}

		#endregion


		#region Public Events

		public event StepEventHandler OnSteppedRight
		{
			add
			{
				handlersSemaphore.WaitOne();
				try
				{
					// The hardware event is hooked only for the first subscriber. The step count
					// and busy flag are reset at that point so nothing left from an earlier
					// session is delivered.
					if( onSteppedRight == null )
					{
						keyControl.OnRotateRight += new KeyControlFiltered.RotateEventHandler( keyControl_RotateRight );
						totalSteps = 0;
						invoking = false;
					}
					onSteppedRight += value;
				}
				finally
				{
					handlersSemaphore.Release();
				}
			}

			remove
			{
				handlersSemaphore.WaitOne();
				try
				{
					onSteppedRight -= value;
					// Unhooks once the last subscriber is gone, so idle knobs don't queue work.
					if( onSteppedRight == null )
					{
						keyControl.OnRotateRight -= new KeyControlFiltered.RotateEventHandler( keyControl_RotateRight );
					}
				}
				finally
				{
					handlersSemaphore.Release();
				}
			}
		}
		
		
		public event StepEventHandler OnSteppedLeft
		{
			add
			{
				handlersSemaphore.WaitOne();
				try
				{
					if( onSteppedLeft == null )
					{
						keyControl.OnRotateLeft += new KeyControlFiltered.RotateEventHandler( keyControl_RotateLeft );
						totalSteps = 0;
						invoking = false;
					}
					onSteppedLeft += value;
				}
				finally
				{
					handlersSemaphore.Release();
				}
			}

			remove
			{
				handlersSemaphore.WaitOne();
				try
				{
					onSteppedLeft -= value;
					if( onSteppedLeft == null )
					{
						keyControl.OnRotateLeft -= new KeyControlFiltered.RotateEventHandler( keyControl_RotateLeft );
					}
				}
				finally
				{
					handlersSemaphore.Release();
				}
			}
		}
		
		
		public
		event EventHandler OnClicked
		{
			add
			{
				// Unlike the rotate events, this one is not guarded by handlersSemaphore.
				if( onClicked == null )
				{
					keyControl.OnButton1Pressed += new KeyControlFiltered.ButtonEventHandler( keyControl_Button1Pressed );
				}
				onClicked += value;
			}

			remove
			{
				onClicked -= value;
				if( onClicked == null )
				{
					keyControl.OnButton1Pressed -= new KeyControlFiltered.ButtonEventHandler( keyControl_Button1Pressed );
				}
			}
		}
		#endregion


		#region IDisposable Implementation
		
		public
		void Dispose()
		{
			if( disposed ) { return; }

			keyControl.Dispose();

			try
			{
				// Closes the semaphore now only if no dispatch holds it; otherwise the running
				// dispatch closes it when it ends.
				if( handlersSemaphore.WaitOne( 0, false ) ) { CloseHandlersSemaphore(); }
			}
			catch( ObjectDisposedException ) {}
			// Only a Mutex is abandoned; the semaphore, which no thread owns, never is.
			catch( AbandonedMutexException ) { CloseHandlersSemaphore(); }
			finally
			{
				disposed = true;
			}
		}
		
		#endregion
		

		#region Helper Methods

		private
		void keyControl_RotateRight( object sender, KeyControlFiltered.RotateEventArgs e )
		{
			// RotateVal is one less than the number of detents turned, so a value of 0 counts as
			// one step. Right turns add to the signed total and left turns subtract from it.
			Interlocked.Add( ref totalSteps, (int)( e.RotateVal + 1 ) );
			InvokeRotateEvent();
		}


		private
		void keyControl_RotateLeft( object sender, KeyControlFiltered.RotateEventArgs e )
		{
			Interlocked.Add( ref totalSteps, -(int)( e.RotateVal + 1 ) );
			InvokeRotateEvent();
		}


		private
		void keyControl_Button1Pressed( object sender, EventArgs e )
		{
			if( onClicked != null ) { onClicked( this, e ); }
		}

		
		private
		void InvokeRotateEvent()
		{
			// Only one dispatch runs at a time. Turns that arrive while a handler runs build up in
			// totalSteps and go out together when it returns. The semaphore (so that CallBack
			// may release it on the pool thread) is held from here until CallBack releases it.
			if( ! invoking && handlersSemaphore.WaitOne( 0, false ) )
			{
				invoking = true;
				try
				{
					if( totalSteps > 0 )
					{
						rotateRightDelegate.BeginInvoke( callback, null );
					}
					else if( totalSteps < 0 )
					{
						rotateLeftDelegate.BeginInvoke( callback, null );
					}
					else
					{
						// Net rotation is zero (for example 3 right then 3 left), so nothing is
						// raised and the semaphore is handed back at once.
						invoking = false;
						if( disposed )
						{
							CloseHandlersSemaphore();
						}
						else
						{
							handlersSemaphore.Release();
						}
					}
				}
				catch
				{
					invoking = false;
					if( disposed )
					{
						CloseHandlersSemaphore();
					}
					else
					{
						handlersSemaphore.Release();
					}
				}
			}
		}
		
		
		private
		void RotateRight()
		{
			int steps = totalSteps;
			if( onSteppedRight != null )
			{
				// The sign is known to be positive here, so the cast keeps the magnitude. The
				// steps delivered are taken off the total only after the handlers return, so
				// turns made meanwhile stay in it.
				onSteppedRight( this, new StepEventArgs( (uint)steps ) );
			}
			Interlocked.Add( ref totalSteps, -steps );
		}

		
		private
		void RotateLeft()
		{
			int steps = totalSteps;
			if( onSteppedLeft != null )
			{
				onSteppedLeft( this, new StepEventArgs( (uint)( -steps ) ) );
			}
			Interlocked.Add( ref totalSteps, -steps );
		}

		
		private
		void CallBack( IAsyncResult asyncResult )
		{
			// Works for either direction, since the delegate is recovered from the async result.
			RotateDelegate rotateDelegate = (RotateDelegate)
				( (System.Runtime.Remoting.Messaging.AsyncResult)asyncResult ).AsyncDelegate;
			rotateDelegate.EndInvoke( asyncResult );

			// If Dispose ran while the handler was busy, it could not take the semaphore, so the semaphore
			// is closed here instead.
			invoking = false;
			if( disposed )
			{
				CloseHandlersSemaphore();
				return;
			}

			try
			{
				handlersSemaphore.Release();
			}
			catch( ApplicationException ) {}
			// Turns made while the handler ran go out now.
			if( totalSteps != 0 ) { InvokeRotateEvent(); }
		}

		
		private
		void CloseHandlersSemaphore()
		{
			onSteppedRight = onSteppedLeft = null;
			handlersSemaphore.Close();
		}

		#endregion


		#region Private Members

		#region Delegates


		private delegate void RotateDelegate();

		#endregion


		private KeyControlFiltered keyControl;

		private RotateDelegate rotateLeftDelegate;

		private RotateDelegate rotateRightDelegate;

		private AsyncCallback callback;

		private Semaphore handlersSemaphore;

		private int totalSteps;

		private volatile bool invoking;

		private volatile bool disposed;

		private StepEventHandler onSteppedRight;

		private StepEventHandler onSteppedLeft;

		private EventHandler onClicked;

		#endregion
	}
}
