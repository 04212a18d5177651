/*
 * Shows text, NLS messages and exceptions to the user as modal message boxes with an OK button and
 * an exclamation icon, owned by the optional control given at construction. The public Notify
 * overloads check or build the text, then pass it to PostMessage, which shows nothing for an empty
 * message. Which overload runs depends on the argument's compile-time type.
 */
using System;
using System.Windows.Forms;
using Agilent.BELDEREX.Nls;

namespace Agilent.BELDEREX.GuiModels
{
	/// <summary>
	/// Summary description for MessageDialog.
	/// </summary>
	public class MessageDialog : IMessenger
	{
		private static readonly string separator =
			Environment.NewLine
			+ Environment.NewLine
			+ "-----------------------------------------------------------------------------------------"
			+ Environment.NewLine;

		private Control owner;
		private ExceptionConverter converter;

		public MessageDialog()
			:
			this(null)
		{
		}

		public MessageDialog(Control owner)
		{
			this.owner = owner;
			this.converter = new ExceptionConverter();
		}

		public void Notify(string message)
		{
			if (message == null)
			{
				throw new ArgumentNullException();
			}

			this.PostMessage(message);
		}

		public void Notify(string message, string caption)
		{
			if (message == null || caption == null)
			{
				throw new ArgumentNullException();
			}

			this.PostMessage(message, caption);
		}

		public void Notify(NlsMessage message)
		{
			if (message == null)
			{
				throw new ArgumentNullException();
			}

			try
			{
				// Reading Id can throw InvalidNlsMessageKeyException; the caption then falls back
				// so the message is still shown.
				this.PostMessage(message.Value, "Message ID: " + message.Id);
			}
			catch (InvalidNlsMessageKeyException)
			{
				this.PostMessage(message.Value, "Message ID: not assigned");
			}
		}

		public void Notify(Exception ex)
		{
			// Converted messages come first, then the separator, then ex.ToString() with its stack
			// trace. The separator is added only when there is converted text to separate.
			string messageLines = this.converter.CatenateMessages(ex);
			if (messageLines != String.Empty)
			{
				messageLines += MessageDialog.separator;
			}

			this.Notify(messageLines + ex.ToString());
		}

		public void Notify(SystemException ex)
		{
			string messageLines = this.converter.CatenateMessages(ex);
			if (messageLines != String.Empty)
			{
				messageLines += MessageDialog.separator;
			}

			this.Notify(messageLines + ex.ToString());
		}

		public void Notify(ApplicationException ex)
		{
			// Unlike the Exception overloads, only the converted messages are shown, with no stack
			// trace; if they are empty no box appears.
			string messageLines = this.converter.CatenateMessages(ex);
			this.Notify(messageLines);
		}

		public void Notify(NlsException nls)
		{
			string messageLines = this.converter.CatenateMessages(nls);
			try
			{
				this.PostMessage(messageLines, "Message ID: " + nls.NlsMessage.Id);
			}
			catch (InvalidNlsMessageKeyException)
			{
				this.PostMessage(messageLines, "Message ID: not assigned");
			}
		}

		private void PostMessage(string message)
		{
			if (message.Length > 0)
			{
				MessageBox.Show(
					this.owner, message, String.Empty,
					MessageBoxButtons.OK, MessageBoxIcon.Exclamation
					);
			}
		}

		private void PostMessage(string message, string caption)
		{
			if (message.Length > 0)
			{
				MessageBox.Show(
					this.owner, message, caption,
					MessageBoxButtons.OK, MessageBoxIcon.Exclamation
					);
			}
		}
	}
}
