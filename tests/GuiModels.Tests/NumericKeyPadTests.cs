/*
 * Tests the numeric keypad as it is reached from a TextBoxNumericField's keypad button and worked
 * by clicks on its keys. Press builds a field whose NumericProxy reads and writes a local double
 * that starts at 1, with candidates 0.001 and 2 and unit "V". It attaches a keypad, hands
 * Ui.WhenShown the key clicks to make on the pad, and then taps the keypad button. The tests check
 * the committed value, the field's text and the pad's EnterPressed flag after the pad has closed.
 * The last test draws a TrioKey to a bitmap, looks for each legend's colour in its own region, and
 * checks that a click reports the key itself as sender.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Agilent.BELDEREX.DataModels;
using Agilent.BELDEREX.GuiModels;
using Xunit;
using Pad = Agilent.BELDEREX.GuiModels.NumericKeyPad;

namespace GuiModels.Tests {
  // The keypad opened from a field's keypad button and worked by real clicks.
  public class NumericKeyPadTests {
    // Opens the keypad from the field's button, clicks the keys with these codes (or the soft keys of these names)
    // and returns the value set.
    static double Press( out string text, out bool enter, params string[] keys ) {
      // The value starts at 1, so a run that never commits is seen as 1 and shows the text "1".
      double value = 1;
      var field = new TextBoxNumericField { Location = new Point( 10, 10 ) };
      // The setter writes straight into value and the getter wraps it. The two candidates become
      // the pad's soft keys, so a pick of the second one commits 2.
      field.Coordinator.Proxy = new NumericProxy( v => value = v.Value, () => new QualifiedDouble( value ), null, null,
        () => new IQualifiedDouble[] { new QualifiedDouble( 0.001 ), new QualifiedDouble( 2 ) }, () => "V" );
      // A field without a messenger is not tried here; RecordingMessenger stands in for the
      // host's.
      field.Coordinator.Messenger = new RecordingMessenger();
      using ( var pad = new Pad() )
      using ( var form = Ui.Show( new TextBox { Location = new Point( 10, 100 ) }, field ) ) {
        // The keypad must be set on the coordinator before the keypad button is tapped.
        field.Coordinator.SetKeypad( pad );
        Ui.WhenShown( pad, () => {
          foreach ( string code in keys ) {
            // A code is first matched against a ClickButton's KeyCode; otherwise it is taken as a
            // control name and searched through the pad's whole tree, which is how "label2nd" is
            // found. Single throws unless exactly one control matches, so a misspelt key fails the
            // test.
            var key = pad.Controls.OfType<Pad.ClickButton>().SingleOrDefault( k => k.KeyCode == code ) ?? pad.Controls.Find( code, true ).Single();
            // The click lands on the middle of the key, turned into screen coordinates.
            Ui.Click( key.PointToScreen( new Point( key.Width / 2, key.Height / 2 ) ) );
          }
        } );
        // The keypad is opened through the field's own button, at a point inside it.
        Ui.Tap( field.Controls.Find( "keypadButton", true ).Single(), new Point( 8, 9 ) );
        Ui.Pump( 100 );
        // The pad must have closed, whether Enter, Esc or a soft key ended it.
        Assert.False( pad.Visible );
        text = field.Text;
        enter = pad.EnterPressed;
      }
      return value;
    }

    [Fact]
    public void KeysTypeIntoTheFieldAndEnterClosesTheKeypadAndCommits() {
      string text;
      bool enter;
      // Worked keys: 3 is typed and then erased by backspace, 2 . 5 gives 2.5, and m scales it to
      // 2.5 mV, which is 0.0025 V. The values are compared to 12 decimal places.
      Assert.Equal( 0.0025, Press( out text, out enter, "3", "{BS}", "2", ".", "5", "m", "{ENTER}" ), 12 );
      Assert.True( enter );
      Assert.Equal( "2.5 mV", text );
    }

    [Fact]
    public void ClosingWithoutEnterCommitsNothing() {
      string text;
      bool enter;
      // The typed 7 is dropped by Esc: the proxy is never set, and the text goes back to the
      // loaded "1".
      Assert.Equal( 1, Press( out text, out enter, "7", "{ESC}" ) );
      Assert.False( enter );
      Assert.Equal( "1", text );
    }

    [Fact]
    public void ACandidateOnTheKeypadsSoftKeysIsEntered() {
      string text;
      bool enter;
      // Picking the second candidate counts as Enter, and it replaces the 7 that was typed before
      // it.
      Assert.Equal( 2, Press( out text, out enter, "7", "label2nd" ) );
      Assert.True( enter );
      Assert.Equal( "2 V", text );
    }

    [Fact]
    public void TrioKeyDrawsItsThreeLegendsAndClicksAsItself() {
      var key = new TrioKey { MainString = "1", BlueString = "k", GreenString = "m", Size = new Size( 40, 32 ) };
      object sender = null;
      key.Click += ( s, e ) => sender = s;
      using ( var form = Ui.Show( key ) )
      using ( var shot = new Bitmap( 40, 32 ) ) {
        key.DrawToBitmap( shot, new Rectangle( 0, 0, 40, 32 ) );
        // Returns true if any pixel with x in [x0, x1) and y in [y0, y1) passes the ink test.
        Func<int, int, int, int, Func<Color, bool>, bool> inked = ( x0, y0, x1, y1, ink ) => {
          for ( int x = x0; x < x1; x++ )
            for ( int y = y0; y < y1; y++ )
              if ( ink( shot.GetPixel( x, y ) ) ) return true;
          return false;
        };
        Assert.True( inked( 0, 0, 14, 16, c => c.B > 150 && c.R < 100 ) );  // blue, top left
        Assert.True( inked( 26, 0, 40, 16, c => c.G > 80 && c.R < 60 && c.B < 60 ) );  // green, top right
        Assert.True( inked( 14, 16, 26, 32, c => c.GetBrightness() < 0.3f ) );  // main, bottom centre
        // The middle of the 40 by 32 key.
        Ui.Tap( key, new Point( 20, 16 ) );
        Assert.Same( key, sender );
      }
    }
  }
}
