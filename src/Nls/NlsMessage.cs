using System;
using System.Globalization;
using System.Resources;

namespace Agilent.BELDEREX.Nls
{
	/// <summary>
	/// A message of the catalogue NlsMessage.resx. An entry "key" holds the text, formatted with
	/// the arguments, and an entry "key.Id" its message ID. A key the catalogue has no text for is
	/// itself the text, and has no ID.
	/// </summary>
	public class NlsMessage
	{
		private static readonly ResourceManager catalogue = new ResourceManager(typeof(NlsMessage));

		private string key;
		private object[] args;

		public NlsMessage(string key, params object[] args)
		{
			this.key = key;
			this.args = args;
		}

		/// <summary>
		/// Gets the message ID; throws <c>InvalidNlsMessageKeyException</c> when the key has none.
		/// </summary>
		public int Id
		{
			get
			{
				string id = catalogue.GetString(this.key + ".Id");
				if (id == null)
				{
					throw new InvalidNlsMessageKeyException(this.key);
				}
				return int.Parse(id, CultureInfo.InvariantCulture);
			}
		}

		public string Value
		{
			get
			{
				string text = catalogue.GetString(this.key);
				return string.Format(text ?? this.key, this.args);
			}
		}
	}
}
