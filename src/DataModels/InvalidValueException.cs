using System;
using System.Runtime.Serialization;
using Agilent.BELDEREX.Nls;

namespace Agilent.BELDEREX.DataModels
{
	/// <summary>
	/// Thrown by a QualifiedDouble for a value its validity qualifier rejects. It is an NlsException
	/// because the steppers' callers take one as "the step went past the range".
	/// </summary>
	[Serializable]
	public class InvalidValueException : NlsException
	{
		public InvalidValueException()
		{
		}

		protected InvalidValueException(SerializationInfo info, StreamingContext context)
			: base(info, context)
		{
		}
	}
}
