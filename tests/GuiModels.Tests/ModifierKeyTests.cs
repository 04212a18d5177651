/*
 * Tests the on-screen modifier keys. ShiftKey and ControlKey must send a real key press on Down
 * and a release on Up to whichever control has the focus, and they change colours while pressed. A
 * plain ModifierKey with no key code must send nothing. The last test joins a ControlKey to a
 * ListViewOperationCoordinator and checks that holding it makes a second click add to the
 * selection. Each test releases its key in finally, so no key stays held into later tests.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Agilent.BELDEREX.GuiModels;
using Xunit;

namespace GuiModels.Tests {
  // The keys go through user32 SendInput, under Mono the stand-in in stubs/WinApi: real X key events.
  public class ModifierKeyTests {
    [Theory]
    [InlineData( false, Keys.ShiftKey )]
    [InlineData( true, Keys.ControlKey )]
    public void DownPressesTheKeyIntoTheFocusedControlAndUpReleasesIt( bool control, Keys code ) {
      // The cast gives both arms of the conditional the common ModifierKey type it needs.
      ModifierKey key = control ? (ModifierKey)new ControlKey() : new ShiftKey();
      key.Bounds = new Rectangle( 200, 10, 60, 30 );
      var box = new TextBox { Bounds = new Rectangle( 10, 10, 100, 20 ) };
      var down = new List<Keys>();
      var up = new List<Keys>();
      box.KeyDown += ( s, e ) => down.Add( e.KeyCode );
      box.KeyUp += ( s, e ) => up.Add( e.KeyCode );
      using ( var form = Ui.Show( box, key ) ) {
        Ui.Tap( box, new Point( 5, 5 ) ); // focus follows the pointer on Xvfb, which has no window manager
        try {
          key.Down();
          Ui.Pump( 100 );
          Assert.True( key.Pressed );
          // Pressed colours are a ControlDarkDark background with ControlLightLight text; after Up
          // they must go back to Window and ControlText.
          Assert.Equal( SystemColors.ControlDarkDark, key.BackColor );
          Assert.Equal( SystemColors.ControlLightLight, key.ForeColor );
          // Assert.Single also proves that exactly one KeyDown arrived, with no repeat.
          Assert.Equal( code, Assert.Single( down ) );
        } finally {
          key.Up();
          Ui.Pump( 100 );
        }
        Assert.False( key.Pressed );
        Assert.Equal( SystemColors.Window, key.BackColor );
        Assert.Equal( SystemColors.ControlText, key.ForeColor );
        Assert.Equal( code, Assert.Single( up ) );
      }
    }

    [Fact]
    public void TapOnAKeyWithNoKeyCodeSendsNothingAndLeavesItUnpressed() {
      var none = new ModifierKey { Bounds = new Rectangle( 200, 10, 60, 30 ) };
      var box = new TextBox { Bounds = new Rectangle( 10, 10, 100, 20 ) };
      var down = new List<Keys>();
      box.KeyDown += ( s, e ) => down.Add( e.KeyCode );
      using ( var form = Ui.Show( box, none ) ) {
        Ui.Tap( box, new Point( 5, 5 ) );
        try {
          Ui.Tap( none, new Point( 30, 15 ) );
          Ui.Pump( 100 );
          Assert.False( none.Pressed );
          Assert.Empty( down );
        } finally {
          none.Up();
          Ui.Pump( 50 );
        }
      }
    }

    [Fact]
    public void TapOnTheOnScreenCtrlKeyLetsClicksSelectTwoItems() {
      var list = new ListView { View = View.Details, Bounds = new Rectangle( 10, 10, 150, 150 ) };
      list.Columns.Add( "Name", 120 );
      for ( int i = 0; i < 5; i++ ) list.Items.Add( "item " + i );
      // The key starts hidden; the first tap into the list makes the coordinator show it.
      var ctrl = new ControlKey { Bounds = new Rectangle( 200, 10, 60, 30 ), Visible = false };
      using ( var form = Ui.Show( list, ctrl ) )
      using ( new ListViewOperationCoordinator( list, new ModifierKey[] { ctrl }, new NonSelectableButton[0] ) ) {
        try {
          Ui.Tap( list, OnLabel( list.Items[0] ) );
          Assert.True( ctrl.Visible );
          Ui.Tap( ctrl, new Point( 30, 15 ) );
          Assert.True( ctrl.Pressed );
          Ui.Tap( list, OnLabel( list.Items[2] ) );
          // Without Ctrl held, the second click would replace the selection and leave only item 2.
          Assert.Equal( new[] { 0, 2 }, list.SelectedIndices.Cast<int>() );
        } finally {
          ctrl.Up();
          Ui.Pump( 50 );
        }
      }
    }

    /// <summary>
    /// Fifteen pixels in from the row's left edge, at half its height, lands on the item's text.
    /// </summary>
    static Point OnLabel( ListViewItem item ) { return new Point( item.Bounds.X + 15, item.Bounds.Y + item.Bounds.Height / 2 ); }
  }
}
