/*
 * Checks that FocusEventSequenceWatcher turns a text box's focus changes into three events: got,
 * lost, and canceled validation. Focus is moved in code between two boxes on one shown form, with
 * a short pump after each move so the queued focus messages are handled before the recorded list
 * is checked.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Agilent.BELDEREX.GuiModels;
using Xunit;

namespace GuiModels.Tests {
  public class FocusEventSequenceWatcherTests {
    [Fact]
    public void WatcherReportsGotLostAndCanceledValidation() {
      var watched = new TextBox { Bounds = new Rectangle( 10, 10, 80, 20 ) };
      var other = new TextBox { Bounds = new Rectangle( 10, 40, 80, 20 ) };
      var watcher = new FocusEventSequenceWatcher( watched );
      var seen = new List<string>();
      watcher.GotFocusSequenceCompleted += ( s, e ) => seen.Add( "got" );
      watcher.LostFocusSequenceCompleted += ( s, e ) => seen.Add( "lost" );
      watcher.ValidationCanceled += ( s, e ) => seen.Add( "canceled" );
      bool refuse = false;
      // Validating is cancelled only while refuse is true, so the box first takes the normal path
      // and then the refused one.
      watched.Validating += ( s, e ) => e.Cancel = refuse;
      using ( var form = Ui.Show( other, watched ) ) {
        watched.Focus(); Ui.Pump( 50 );
        other.Focus(); Ui.Pump( 50 );
        Assert.Equal( new[] { "got", "lost" }, seen );

        seen.Clear();
        watched.Focus(); Ui.Pump( 50 );
        refuse = true;
        other.Focus(); Ui.Pump( 50 );   // validation refused: focus comes back with a second Enter
        Assert.Equal( new[] { "got", "canceled" }, seen );
        // A refused leave yields "canceled" instead of "lost", and the watched box keeps focus.
        Assert.True( watched.Focused );

        seen.Clear();
        watched.CausesValidation = false;
        other.Focus(); Ui.Pump( 50 );   // without validation, Leave alone ends the focus
        Assert.Equal( new[] { "lost" }, seen );
      }
    }
  }
}
