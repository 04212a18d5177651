/*
 * Base for coordinators that report validation failures of one field control and forward rotary
 * knob input to it. A focus watcher on the field raises ValidationCanceled, and the coordinator
 * then shows whatever error a subclass last stored through SetValidationError, through the current
 * messenger. The knob is created on demand by AttachRotaryKnob, and each knob event is passed to
 * the subclass's abstract handler on the field's UI thread. Dispose releases only the knob.
 */
using System;
using System.Windows.Forms;
using Agilent.BELDEREX.Nls;

namespace Agilent.BELDEREX.GuiModels
{
	/// <summary>
	/// The base class that coordinates validation and rotary knob input of a field control.
	/// </summary>
	public abstract class FieldCoordinator : IDisposable
	{
		/// <summary>
		/// Holds one kind of error at a time; the public constructors fill exactly one of the three
		/// slots.
		/// </summary>
		private class ValidationError
		{
			string errorMessage;
			NlsException nlsError;
			Exception error;

			public ValidationError() : this(string.Empty, null, null) {}

			public ValidationError(string errorMessage) : this(errorMessage, null, null) {}

			public ValidationError(NlsException nlsError) : this(string.Empty, nlsError, null) {}

			public ValidationError(Exception error) : this(string.Empty, null, error) {}

			protected ValidationError(string errorMessage, NlsException nlsError, Exception error)
			{
				this.errorMessage = errorMessage;
				this.nlsError = nlsError;
				this.error = error;
			}

			public bool IsEmpty
			{
				// An empty message with no exceptions counts as no error, so
				// SetValidationError("") makes the next cancel report nothing.
				get { return string.IsNullOrEmpty(this.errorMessage) && this.nlsError == null && this.error == null; }
			}

			public string ErrorMessage
			{
				get { return this.errorMessage; }
			}

			public NlsException NlsError
			{
				get { return this.nlsError; }
			}

			public Exception Error
			{
				get { return this.error; }
			}
		}

		private Control field;
		private FocusEventSequenceWatcher focusWatcher;
		private ValidationError validationError;
		private IMessenger messenger;
		private RotaryKnob rotaryKnob;

		/// <exception cref="System.ArgumentNullException">The field is null.</exception>
		protected FieldCoordinator(Control field)
		{
			if (field == null)
			{
				throw new ArgumentNullException();
			}

			this.field = field;
			this.focusWatcher = new FocusEventSequenceWatcher(this.field);
			// The watcher raises this when validation of the field is canceled, which triggers the
			// error report.
			this.focusWatcher.ValidationCanceled += new EventHandler(focusWatcher_ValidationCanceled);
			this.validationError = new ValidationError();
			// Default messenger; the Messenger setter can replace it but never with null.
			this.messenger = new MessageDialog();
			this.rotaryKnob = null;
		}

		public IMessenger Messenger
		{
			get { return this.messenger; }
			set 
			{
				// Assigning null keeps the current messenger, so messenger is never null after
				// construction.
				this.messenger = (value != null) ? value : this.messenger;
			}
		}

		public void Dispose()
		{
			if (rotaryKnob != null)
			{
				this.rotaryKnob.Dispose();
				this.rotaryKnob = null;
			}
		}

		/// <summary>
		/// Reports the stored error, then clears the watcher's recorded focus event sequence.
		/// Reporting does not clear the stored error, so a later cancel shows it again unless a
		/// subclass stores a new one.
		/// </summary>
		public void ValidationCanceled()
		{
			this.NotifyValidationError();
			this.focusWatcher.EventSeqClear();
		}

		public void EventSeqClear()
		{
			this.focusWatcher.EventSeqClear();
		}

		protected abstract Control GetFieldControl();

		protected abstract void OnRotaryKnobClicked(object sender, EventArgs e);

		protected abstract void OnRotaryKnobSteppedRight(object sender, RotaryKnob.StepEventArgs e);

		protected abstract void OnRotaryKnobSteppedLeft(object sender, RotaryKnob.StepEventArgs e);

		protected void AttachRotaryKnob()
		{
			// A second call keeps the existing knob, so its handlers are never subscribed twice.
			if (this.rotaryKnob != null)
			{
				return;
			}

			// The knob is bound to the control from GetFieldControl, while marshaling below goes
			// through the field passed to the constructor.
			this.rotaryKnob = new RotaryKnob(GetFieldControl());
			this.rotaryKnob.OnClicked += new EventHandler(MarshalOnRotaryKnobClicked);
			this.rotaryKnob.OnSteppedRight += new RotaryKnob.StepEventHandler(MarshalOnRotaryKnobSteppedRight);
			this.rotaryKnob.OnSteppedLeft += new RotaryKnob.StepEventHandler(MarshalOnRotaryKnobSteppedLeft);
		}

		protected void DetachRotaryKnob()
		{
			if (this.rotaryKnob == null)
			{
				return;
			}

			this.rotaryKnob.Dispose();
			this.rotaryKnob = null;
		}

		protected void SetValidationError(string errorMessage)
		{
			this.validationError = new ValidationError(errorMessage);
		}

		protected void SetValidationError(NlsException error)
		{
			this.validationError = new ValidationError(error);
		}

		protected void SetValidationError(Exception error)
		{
			this.validationError = new ValidationError(error);
		}

		private void NotifyValidationError()
		{
			if (!this.validationError.IsEmpty)
			{
				// Reports by priority: an NlsException first, then any other exception, then the
				// plain message.
				if (this.validationError.NlsError != null)
				{
					this.messenger.Notify(this.validationError.NlsError);
				}
				else if (this.validationError.Error != null)
				{
					this.messenger.Notify(this.validationError.Error);
				}
				else if (!string.IsNullOrEmpty(this.validationError.ErrorMessage))
				{
					this.messenger.Notify(this.validationError.ErrorMessage);
				}
			}
		}

		private void focusWatcher_ValidationCanceled(object sender, EventArgs args)
		{
			this.NotifyValidationError();
		}

		private void MarshalOnRotaryKnobClicked(object sender, EventArgs e)
		{
			if (this.field.InvokeRequired)
			{
				// Invoke blocks the knob's calling thread until the handler has run on the field's
				// UI thread.
				this.field.Invoke(new MethodInvoker(delegate() { OnRotaryKnobClicked(sender, e); }));
			}
			else
			{
				OnRotaryKnobClicked(sender, e);
			}
		}

		private void MarshalOnRotaryKnobSteppedRight(object sender, RotaryKnob.StepEventArgs e)
		{
			if (this.field.InvokeRequired)
			{
				this.field.Invoke(new MethodInvoker(delegate() { OnRotaryKnobSteppedRight(sender, e); }));
			}
			else
			{
				OnRotaryKnobSteppedRight(sender, e);
			}
		}

		private void MarshalOnRotaryKnobSteppedLeft(object sender, RotaryKnob.StepEventArgs e)
		{
			if (this.field.InvokeRequired)
			{
				this.field.Invoke(new MethodInvoker(delegate() { OnRotaryKnobSteppedLeft(sender, e); }));
			}
			else
			{
				OnRotaryKnobSteppedLeft(sender, e);
			}
		}
	}
}
