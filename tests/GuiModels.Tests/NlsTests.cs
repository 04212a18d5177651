/*
 * Checks the NLS exception types and message helpers. Catalogue exceptions must keep their fields
 * and message numbers through a BinaryFormatter round trip and format their catalogue texts. A
 * literal key must give text but no id. ExceptionConverter must join an exception chain into one
 * text, with ids for NLS exceptions.
 */
using System;
using System.Drawing;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using Agilent.BELDEREX.GuiModels;
using Agilent.BELDEREX.Nls;
using Xunit;

namespace GuiModels.Tests {
  public class NlsTests {
    /// <summary>
    /// An NLS exception with no catalogue entry, used to see what the converter shows for one.
    /// </summary>
    class UnlistedException : NlsException {}

    static T RoundTrip<T>( T e ) {
      var f = new BinaryFormatter();
      var s = new MemoryStream();
      f.Serialize( s, e );
      // Rewinds the stream so Deserialize reads from the first byte written.
      s.Position = 0;
      return (T)f.Deserialize( s );
    }

    [Fact]
    public void ExceptionsKeepTheirNumbersThroughSerializationAndGiveTheirCatalogueText() {
      var paste = RoundTrip( new PasteDataOutOfRangeException( new Point( 1, 2 ), new Size( 3, 4 ), new Size( 5, 6 ) ) );
      Assert.Equal( new Size( 5, 6 ), paste.ValidSize );
      Assert.Equal( "The paste data of 3 x 4 at (1, 2) do not fit in the valid size of 5 x 6.", paste.Message );
      Assert.Equal( 1004, paste.NlsMessage.Id );

      var grid = RoundTrip( new GridDataOutOfSizeException( 10000 ) );
      Assert.Equal( 10000, grid.Size );
      Assert.Equal( "The grid data exceed the limit of 10000 cells.", grid.Message );

      var input = RoundTrip( new NotNumericInputException( new FormatException( "bad" ) ) );
      Assert.Equal( "The input is not a number.", input.Message );
      Assert.Equal( "bad", input.InnerException.Message );
    }

    [Fact]
    public void AKeyWithoutIdHasNoIdButItsText() {
      var m = new NlsMessage( "Range {0} is inconsistent", 7 );
      Assert.Equal( "Range 7 is inconsistent", m.Value );
      Assert.Throws<InvalidNlsMessageKeyException>( () => m.Id );
    }

    [Fact]
    public void ConverterJoinsNestedMessagesAndGivesNlsIds() {
      var nl = Environment.NewLine;
      var rule = "***********************************************" + nl;
      var c = new ExceptionConverter();
      Assert.Equal( "outer" + nl + rule + "Message ID: 1002" + nl + "The input is not one of the candidates.",
        c.CatenateMessages( new Exception( "outer", new NotCandidateInputException() ) ) );
      // An empty outer message is left out together with its star rule, leaving only the inner
      // text.
      Assert.Equal( "inner", c.CatenateMessages( new Exception( "", new Exception( "inner" ) ) ) );
      // With no catalogue entry, the id shows as not assigned and the text falls back to the type
      // name.
      Assert.Equal( "Message ID: not assigned" + nl + "UnlistedException", c.CatenateMessages( new UnlistedException() ) );
      Assert.Throws<ArgumentNullException>( () => c.CatenateMessages( null ) );
    }
  }
}
