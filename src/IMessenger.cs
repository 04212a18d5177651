/*
 * Notify overloads for plain text, text with a caption, an NlsMessage, three exception kinds and
 * NlsException; C# chooses among the exception overloads at compile time by static type.
 */
using System;
using Agilent.BELDEREX.Nls;

namespace Agilent.BELDEREX.GuiModels
{
	public interface IMessenger
	{
		#region Methods ----------------------------------------------------
		void Notify(string message);
		void Notify(string message, string caption);
		void Notify(Exception exception);
		void Notify(SystemException exception);
		void Notify(ApplicationException exception);
		void Notify(NlsMessage message);
		void Notify(NlsException exception);
		#endregion Methods
	}
}
