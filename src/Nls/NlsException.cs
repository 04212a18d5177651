using System;
using System.Runtime.Serialization;

namespace Agilent.BELDEREX.Nls
{
	/// <summary>
	/// An exception whose message comes from the catalogue, under the name of its class.
	/// </summary>
	[Serializable]
	public class NlsException : Exception
	{
		[NonSerialized]
		private NlsMessage nlsMessage;

		public NlsException()
		{
		}

		public NlsException(Exception inner)
			:
			base(null, inner)
		{
		}

		protected NlsException(SerializationInfo info, StreamingContext context)
			: base(info, context)
		{
		}

		/// <summary>
		/// Made on first use, so that subclasses have set their fields by then.
		/// </summary>
		public NlsMessage NlsMessage
		{
			get
			{
				if (this.nlsMessage == null)
				{
					this.nlsMessage = this.CreateNlsMessage(this.GetType().Name);
				}
				return this.nlsMessage;
			}
		}

		public override string Message
		{
			get { return this.NlsMessage.Value; }
		}

		protected virtual NlsMessage CreateNlsMessage(string key)
		{
			return new NlsMessage(key);
		}

		/// <summary>
		/// Gives a field name of this class for SerializationInfo.
		/// </summary>
		protected string Qualify(string name)
		{
			return this.GetType().FullName + "." + name;
		}
	}
}
