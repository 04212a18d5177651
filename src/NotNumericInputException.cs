/*
 * An exception type derived from NlsException with no state of its own; each constructor passes
 * its arguments straight to the base.
 */
using System;
using System.Runtime.Serialization;
using Agilent.BELDEREX.Nls;

namespace Agilent.BELDEREX.GuiModels
{
	[Serializable]
	public class NotNumericInputException : NlsException
	{
		public NotNumericInputException()
			:
			base()
		{
		}

		public NotNumericInputException(SystemException e)
			:
			base(e)
		{
		}

		public NotNumericInputException(NotNumericInputException e)
			:
			base(e)
		{
		}

		/// <summary>
		/// Lets the runtime rebuild the exception when it is deserialized.
		/// </summary>
		public NotNumericInputException(
			SerializationInfo info, StreamingContext context
			)
			: base(info, context)
		{
		}
	}
}
