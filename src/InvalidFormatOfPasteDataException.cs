/*
 * Declares a serializable NlsException with no fields of its own; the second constructor lets the
 * serialization runtime rebuild it.
 */
using System;


using Agilent.BELDEREX.Nls;



namespace Agilent.BELDEREX.GuiModels {
  [ Serializable ]
  public class InvalidFormatOfPasteDataException : NlsException {

    public InvalidFormatOfPasteDataException() {}

    public InvalidFormatOfPasteDataException( System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context ) : base( info, context ) {}

  }

}
