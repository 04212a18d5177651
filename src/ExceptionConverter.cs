/*
 * Flattens an exception and its chain of inner exceptions into one text, outermost first, with a
 * line of asterisks between messages; NlsException instances are shown with their message ID above
 * their text, other exceptions by their Message alone.
 */
using System;

using Agilent.BELDEREX.Nls;

namespace Agilent.BELDEREX.GuiModels
{
	public class ExceptionConverter
	{
		private static readonly string splitter = "***********************************************" + Environment.NewLine;

		public ExceptionConverter()
		{
		}

		public string CatenateMessages(Exception ex)
		{
			if (ex == null)
			{
				throw new ArgumentNullException();
			}

			return CatenateAllMessages(ex);
		}

		private string CatenateAllMessages(Exception ex)
		{
			string text = FormatMessage(ex);

			while (ex.InnerException != null)
			{
				ex = ex.InnerException;

				// Example: an outer "A" wrapping an inner "B" yields "A", a newline, the asterisk
				// line, then "B". If the text so far is empty, the next message is appended with
				// no separator.
				if (text != string.Empty)
				{
					text += Environment.NewLine + splitter;
				}
				text += FormatMessage(ex);
			}

			return text;
		}

		private string FormatMessage(Exception ex)
		{
			string text = string.Empty;

			if (ex is NlsException)
			{
				NlsException nlsEx = (NlsException)ex;

				try
				{
					text = "Message ID: " + nlsEx.NlsMessage.Id.ToString() + Environment.NewLine + nlsEx.NlsMessage.Value;
				}
				catch (InvalidNlsMessageKeyException)
				{
					// 近似レンジ問題などの内部整合性エラーメッセージの場合はキーが振られていない。
					text = "Message ID: not assigned" + Environment.NewLine + nlsEx.NlsMessage.Value;
				}
			}
			else
			{
				text = ex.Message;
			}

			return text;
		}
	}
}
