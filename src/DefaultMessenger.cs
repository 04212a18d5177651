using System;
using System.IO;
using System.Diagnostics;
using System.Windows.Forms;
using Agilent.BELDEREX.Nls;
using Agilent.BELDEREX.InterOpModels;
using System.Reflection;

namespace Agilent.BELDEREX.GuiModels
{
	/// <summary>
	/// Represents a default <c>IMessenger</c> implementation to display messages in a modal <c>Dialog</c>. 
	/// </summary>
	public class DefaultMessenger : IMessenger
	{
		/// <summary>
		/// Separates the inner-exception messages from the full exception text with a blank line
		/// and a dashed rule.
		/// </summary>
		private static readonly string separator = Environment.NewLine + Environment.NewLine + "--------------------------------------------------------------------------------" + Environment.NewLine;

		private DefaultMessengerForm form;
		private Control control;
		private bool enabled;
		private bool errorFlag;
		private ExceptionConverter converter;

		/// <summary>
		/// Initializes a new instance of the <c>DefaultMessenger</c> class with the default paramters.
		/// </summary>
		public DefaultMessenger() : this(null, false) { }

		/// <summary>
		/// Initializes a new instance of the <c>DefaultMessenger</c> class with the specified parameters.
		/// </summary>
		/// <param name="control">The parent <c>Control</c> that own the modal dialog.</param>
		public DefaultMessenger(Control control) : this(control, false) { }

		/// <summary>
		/// Initializes a new instance of the <c>DefaultMessenger</c> class with the specified parameters.
		/// </summary>
		/// <param name="control">The parent <c>Control</c> that own the modal dialog.</param>
		/// <param name="enabled">Specifies whether the <c>DefaultMessenger</c> enables to show the dialog.</param>
		public DefaultMessenger(Control control, bool enabled)
		{
			this.form = new DefaultMessengerForm();
			this.form.GenerateReportRequested += new EventHandler(GenerateErrorReport);
			this.control = control;
			this.enabled = enabled;
			this.converter = new ExceptionConverter();
		}

		/// <summary>
		/// Gets or sets the value indicating whether the <c>DefaultMessenger</c> shows the dialog.
		/// </summary>
		public bool Enabled
		{
			get { return this.enabled; }
			set { this.enabled = value; }
		}

		/// <overloads>
		/// Displays the informational message.
		/// </overloads>
		/// <summary>
		/// Displays the informational message.
		/// </summary>
		/// <param name="message">The message.</param>
		public void Notify(string message)
		{
			if (message == null)
			{
				throw new ArgumentNullException();
			}

			PostMessage(string.Empty, message);
		}

		/// <summary>
		/// Displays the informational message with the specified caption.
		/// </summary>
		/// <param name="message">The message.</param>
		/// <param name="caption">The caption.</param>
		public void Notify(string message, string caption)
		{
			if (message == null || caption == null)
			{
				throw new ArgumentNullException();
			}

			PostMessage(caption, message);
		}

		/// <overloads>
		/// Displays the NLS message.
		/// </overloads>
		/// <summary>
		/// Displays the NLS message.
		/// </summary>
		/// <param name="message">The NLS message.</param>
		public void Notify(NlsMessage message)
		{
			if (message == null)
			{
				throw new ArgumentNullException();
			}

			// If reading Id throws InvalidNlsMessageKeyException, the caption falls back to "not
			// assigned" and the message is still shown.
			try
			{
				PostMessage("Message ID: " + message.Id, message.Value);
			}
			catch (InvalidNlsMessageKeyException)
			{
				PostMessage("Message ID: not assigned", message.Value);
			}
		}

		/// <overloads>
		/// Displays the error message of the <c>Exception</c>.
		/// </overloads>
		/// <summary>
		/// Displays the error message of the <c>Exception</c>.
		/// </summary>
		/// <param name="ex">The <c>Exception</c>.</param>
		public void Notify(Exception ex)
		{
			// Details are the inner exceptions' messages, then the separator, then ex.ToString().
			// The separator is added only when those inner messages are not empty.
			string details = (ex.InnerException == null) ? string.Empty : this.converter.CatenateMessages(ex.InnerException);
			if (details != string.Empty)
			{
				details += separator;
			}

			PostMessage("Error", 
			            ex.Message,
				        details + ex.ToString());
		}

		/// <summary>
		/// Displays the error message of the <c>SystemException</c>.
		/// </summary>
		/// <param name="ex">The <c>SystemException</c>.</param>
		public void Notify(SystemException ex)
		{
			string details = (ex.InnerException == null) ? string.Empty : this.converter.CatenateMessages(ex.InnerException);
			if (details != string.Empty)
			{
				details += separator;
			}

			PostMessage("Error", 
						ex.Message,
				        details + ex.ToString());
		}

		/// <summary>
		/// Displays the error message of the <c>ApplicationException</c>.
		/// </summary>
		/// <param name="ex">The <c>ApplicationException</c>.</param>
		public void Notify(ApplicationException ex)
		{
			// Details here hold only the inner-exception messages. There is no separator and no
			// ToString output.
			string details = (ex.InnerException == null) ? string.Empty : this.converter.CatenateMessages(ex.InnerException);

			PostMessage("Error", 
						ex.Message,
				details);
		}

		/// <summary>
		/// Displays the error message of the <c>NlsException</c>.
		/// </summary>
		/// <param name="nls">The <c>NlsException</c>.</param>
		public void Notify(NlsException nls)
		{
			string details = (nls.InnerException == null) ? string.Empty : this.converter.CatenateMessages(nls.InnerException);
			try
			{
				PostMessage("Message ID: " + nls.NlsMessage.Id,
					        nls.NlsMessage.Value,
					        details);
			}
			catch (InvalidNlsMessageKeyException)
			{
				PostMessage("Message ID: not assigned",
					        nls.NlsMessage.Value,
					        details);
			}
		}

		/// <summary>
		/// Closes the modal dialog if it is shown.
		/// </summary>
		public void Close()
		{
			// Hiding the form ends the modal ShowDialog loop it is running in.
			if (this.form.Visible)
			{
				this.form.Visible = false;
			}
		}

		/// <summary>
		/// This read-only property gets the value by which whether at least one error message has been shown.
		/// </summary>
		public bool ShowError
		{
			get { return this.errorFlag; }
		}

		/// <summary>
		/// Clears an error state.
		/// </summary>
		public void ResetError()
		{
			this.errorFlag = false;
		}

		private delegate void DialogInvoker(string caption, string message, string details);

		private void PostMessage(string caption, string message)
		{
			this.PostMessage(caption, message, string.Empty);
		}

		private void PostMessage(string caption, string message, string details)
		{
			// An empty message is dropped: no dialog is shown and the error flag does not change.
			// This also applies to an exception whose Message is empty.
			if (message.Length != 0)
			{
				Form owner = GetOwner();
				// The owner form's thread is tried first, then the dialog form's own thread, and
				// otherwise the dialog is shown directly. Invoke blocks the caller until the
				// dialog closes.
				if (owner != null && owner.InvokeRequired)
				{
					owner.Invoke(new DialogInvoker(this.ShowDialog), new object[] {caption, message, details});
				}
				else if (this.form.InvokeRequired)
				{
					this.form.Invoke(new MethodInvoker(delegate() { this.ShowDialog(caption, message, details); }));
				}
				else
				{
					ShowDialog(caption, message, details);
				}
			}
		}

		private void ShowDialog(string caption, string message, string details)
		{
			// The form's text is updated even when no dialog is shown, because the messenger is
			// disabled or the dialog is already open. The report always carries the latest
			// message.
			form.Text = caption;
			form.Message = message;
			form.MessageDetails = details;

			Form owner = this.GetOwner();
			if (owner != null)
			{
				form.Owner = owner;
			}

			// The flag is set for every shown dialog, including informational Notify calls, not
			// only errors. ShowDialog blocks until the user closes the dialog.
			if (this.enabled && !form.Visible)
			{
				this.errorFlag = true;
				form.ShowDialog();
			}
		}

		private Form GetOwner()
		{
			return (this.control != null) ? this.control.FindForm() : null;
		}

		private void GenerateErrorReport(object sender, EventArgs e)
		{
			if (this.form.InvokeRequired)
			{
				// Runs this handler again on the form's thread, then returns.
				form.Invoke(new EventHandler(GenerateErrorReport), sender, e);
				return;
			}

			SaveFileDialog saveFileDialog = new SaveFileDialog();
			// The default file name carries a timestamp to the minute, so two reports within one
			// minute suggest the same name. OverwritePrompt asks before replacing it.
			saveFileDialog.FileName = string.Format("EasyEXPERT_Error_Report_{0}.txt", DateTime.Now.ToString("yyMMdd_HHmm"));
			saveFileDialog.Filter = "Text File(*.txt)|*.txt|All Files(*.*)|*.*";
			saveFileDialog.FilterIndex = 1;
			saveFileDialog.Title = "Generate Error Report";
			saveFileDialog.RestoreDirectory = true;
			saveFileDialog.OverwritePrompt = true;
			saveFileDialog.CheckPathExists = true;

			if(saveFileDialog.ShowDialog() == DialogResult.OK)
			{
				using (StreamWriter sw = new StreamWriter(saveFileDialog.FileName))
				{
					sw.WriteLine(" *** EasyEXPERT Error Report ***");
					sw.WriteLine(" * Date: {0}", DateTime.Now);
					sw.WriteLine();
					sw.WriteLine(" * Caption:{0}", form.Text);
					sw.WriteLine(" * Message: {0}", form.Message);
					sw.WriteLine(" * Details:");
					sw.WriteLine(form.MessageDetails);
					sw.WriteLine();
					PlatformInfo.Write(sw);
				}
				// Opens the saved report with the shell's default program for that file type.
				Process.Start(saveFileDialog.FileName);
			}
		}
	}
}
