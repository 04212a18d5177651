using System;

namespace Agilent.BELDEREX.Nls
{
	/// <summary>
	/// Thrown when a message key has no message ID in the catalogue.
	/// </summary>
	public class InvalidNlsMessageKeyException : Exception
	{
		public InvalidNlsMessageKeyException(string key)
			:
			base("No message ID for the key: " + key)
		{
		}
	}
}
