/*
 * Puts a details list view, or tool-strip items, on a form together with a text box named "other",
 * and drives them with simulated taps, mouse presses and typed keys. ListViewEditCoordinator
 * places a single edit box on the form over a cell. Each test finds that box by type, moves the
 * pointer onto it, types, and checks the cell text, the AfterEdit and AfterCountEdit listeners and
 * the edit-menu requests. Leaving means clicking "other", which is also the step after which the
 * strip fields' values are checked.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Agilent.BELDEREX.DataModels;
using Agilent.BELDEREX.GuiModels;
using Xunit;

namespace GuiModels.Tests {
  // In-place cell editing of a list view, the tool-strip fields and the list's on-screen keys, worked as a host works them.
  public class ListViewEditTests {
    // A Details list of 30 rows with a count in column 4, and its coordinator; the edit boxes go onto the form.
    static Form Show( out ScrollNoticeListView list, out ListViewEditCoordinator editor ) {
      // 30 rows cannot all show in a list 120 pixels high, so the list can scroll; row i holds "a"
      // + i in column 1 and "2" in column 4.
      list = new ScrollNoticeListView { View = View.Details, Bounds = new Rectangle( 10, 10, 360, 120 ) };
      foreach ( var name in new[] { "Name", "A", "B", "C", "Count" } ) list.Columns.Add( name, 60 );
      for ( int i = 0; i < 30; i++ ) list.Items.Add( new ListViewItem( new[] { "item " + i, "a" + i, "b", "c", "2" } ) );
      var form = ShowWithOther( list );
      // The coordinator is given the form, which is where its edit boxes are placed.
      editor = new ListViewEditCoordinator( form, list );
      return form;
    }

    static Form ShowWithOther( params Control[] controls ) {
      // "other" sits at y 200, below the controls under test, so Leave has a focus target outside
      // them.
      return Ui.Show( controls.Concat( new[] { new TextBox { Bounds = new Rectangle( 10, 200, 80, 20 ), Name = "other" } } ).ToArray() );
    }

    // Clicks the other control and waits for the focus to get there.
    static void Leave( Form form ) {
      Ui.Tap( form.Controls["other"], new Point( 5, 5 ) );
      Assert.True( Ui.PumpUntil( () => form.Controls["other"].Focused ) );
    }

    // The shown edit box, with the pointer moved onto it so typed keys reach it.
    static T Box<T>( Form form ) where T : Control {
      // Single fails unless exactly one control of type T is on the form, and the assertion fails
      // unless that control is shown and focused.
      var box = form.Controls.OfType<T>().Single();
      Assert.True( box.Visible && box.Focused );
      Ui.Move( box, new Point( 10, 5 ) );
      return box;
    }

    [Fact]
    public void BeginEditShowsABoxOverTheCellAndEnterCommitsItsText() {
      ScrollNoticeListView list;
      ListViewEditCoordinator editor;
      using ( var form = Show( out list, out editor ) ) {
        var edits = new List<string>();
        editor.AfterEdit += ( s, e ) => edits.Add( e.Item + ":" + e.Label );
        // Edits row 1, column 1, whose text is "a1".
        editor.BeginEdit( 1, 1 );
        var box = Box<TextBoxStringField>( form );
        var cell = list.Items[1].SubItems[1].Bounds;
        // The box is on the form but the cell bounds are in list coordinates, so the list's
        // location is added to reach the cell's place on the form.
        Assert.Equal( list.Location + new Size( cell.X, cell.Y ), box.Location );
        Assert.Equal( "a1", box.Text );
        Ui.Type( "new" );
        // The committed text is "new", not "a1new", so typing replaced the shown text; AfterEdit
        // reports the row index 1 and the new label.
        Ui.Key( Keys.Return );
        Assert.True( Ui.PumpUntil( () => !box.Visible ) );
        Assert.Equal( "new", list.Items[1].SubItems[1].Text );
        Assert.Equal( new[] { "1:new" }, edits );
      }
    }

    [Theory]
    [InlineData( true )]
    [InlineData( false )]
    public void ListenerCancellingTheEditOrEscBringsBackTheOldText( bool cancel ) {
      ScrollNoticeListView list;
      ListViewEditCoordinator editor;
      using ( var form = Show( out list, out editor ) ) {
        // When cancel is true, the listener rejects the edit at Return; otherwise Escape abandons
        // it.
        if ( cancel ) editor.AfterEdit += ( s, e ) => e.CancelEdit = true;
        editor.BeginEdit( 1, 1 );
        var box = Box<TextBoxStringField>( form );
        Ui.Type( "new" );
        Ui.Key( cancel ? Keys.Return : Keys.Escape );
        Assert.True( Ui.PumpUntil( () => box.Text == "a1" ) );
        Assert.Equal( "a1", list.Items[1].SubItems[1].Text );
        Assert.Equal( cancel, box.Visible && box.Focused );   // a cancelled edit keeps the box
      }
    }

    [Fact]
    public void ScrollingTheListEndsTheEditWithNothingChanged() {
      ScrollNoticeListView list;
      ListViewEditCoordinator editor;
      using ( var form = Show( out list, out editor ) ) {
        editor.BeginEdit( 1, 1 );
        var box = Box<TextBoxStringField>( form );
        Ui.Type( "new" );
        Assert.True( Ui.PumpUntil( () => box.Text == "new" ) );
        // A point 5 pixels in from the bottom-right corner of the list's client area; pressing and
        // releasing there scrolls the list, as the TopItem check confirms.
        var downArrow = new Point( list.ClientSize.Width - 5, list.ClientSize.Height - 5 );
        Ui.Mouse( list, downArrow, true );
        Ui.Mouse( list, downArrow, false );
        // Scrolling hides the box and the cell keeps "a1", so the typed "new" is dropped without
        // being committed.
        Assert.True( Ui.PumpUntil( () => !box.Visible ) );
        Assert.NotEqual( 0, list.TopItem.Index );
        Assert.Equal( "a1", list.Items[1].SubItems[1].Text );
      }
    }

    [Theory]
    [InlineData( "x-5.", "5", "5" )]
    [InlineData( "0", "0", "1" )]
    public void CountBoxTakesDigitsOnlyAndKeepsTheCountAtOneOrMore( string typed, string digits, string count ) {
      ScrollNoticeListView list;
      ListViewEditCoordinator editor;
      using ( var form = Show( out list, out editor ) ) {
        // Row 2, column 4 holds the count "2".
        editor.BeginCountEdit( 2, 4 );
        var box = Box<TextBoxNumericField>( form );
        Assert.Equal( "2", box.Text );
        // From "x-5." only the 5 is kept, and it replaces "2"; "0" stays "0" in the box, but
        // Return stores 1 because a count is never below one.
        Ui.Type( typed );
        Assert.True( Ui.PumpUntil( () => box.Text == digits ) );
        Ui.Key( Keys.Return );
        Assert.True( Ui.PumpUntil( () => !box.Visible ) );
        Assert.Equal( count, list.Items[2].SubItems[4].Text );
      }
    }

    [Fact]
    public void ListenerCancellingTheCountEditBringsBackTheOldCount() {
      ScrollNoticeListView list;
      ListViewEditCoordinator editor;
      using ( var form = Show( out list, out editor ) ) {
        editor.AfterCountEdit += ( s, e ) => e.CancelEdit = true;
        editor.BeginCountEdit( 2, 4 );
        var box = Box<TextBoxNumericField>( form );
        Ui.Type( "7" );
        Ui.Key( Keys.Return );
        // The rejected count puts "2" back in the box and leaves the cell unchanged.
        Assert.True( Ui.PumpUntil( () => box.Text == "2" ) );
        Assert.Equal( "2", list.Items[2].SubItems[4].Text );
      }
    }

    [Fact]
    public void EnteringABoxAsksForTheTextBoxEditMenuAndLeavingForTheInitialOne() {
      ScrollNoticeListView list;
      ListViewEditCoordinator editor;
      using ( var form = Show( out list, out editor ) ) {
        var requests = new List<string>();
        // Each request records the type name of the menu object, which is the edit box's own type,
        // followed by the states joined without separators.
        editor.EditMenuChangeRequest += ( states, menu ) => requests.Add( menu.GetType().Name + " " + string.Join( "", states ) );
        editor.BeginEdit( 0, 1 );
        Leave( form );
        editor.BeginCountEdit( 0, 4 );
        Leave( form );
        // Each box yields two requests, its 11 states on entering and all zeros on leaving, so the
        // order is enter, leave, enter, leave.
        Assert.Equal( new[] { "TextBoxStringField 11101001000", "TextBoxStringField 00000000000",
          "TextBoxNumericField 11101001000", "TextBoxNumericField 00000000000" }, requests );
      }
    }

    [Theory]
    [InlineData( "10 mV", true )]
    [InlineData( "abc", false )]
    public void StripNumericFieldChecksItsTextAndCommitsOnLeaving( string text, bool numeric ) {
      IQualifiedDouble value = new QualifiedDouble( 1 );
      var field = new StripMenuTextBoxNumericField();
      // The proxy writes value through the first lambda and reads it through the second; the last
      // lambda returns the unit "V".
      field.CounterCoordinator.Proxy = new NumericProxy( v => value = v, () => value, null, null, null, () => "V" );
      field.CounterCoordinator.Messenger = new RecordingMessenger();
      using ( var form = ShowWithOther( new ExtToolStrip { Items = { field } } ) ) {
        Ui.Tap( field.NumericControl, new Point( 20, 8 ) );
        // Selects the whole field so the typed text replaces what it showed.
        field.NumericControl.SelectAll();
        Ui.Type( text );
        Assert.True( Ui.PumpUntil( () => field.NumericControl.Text == text ) );
        Assert.Equal( numeric, field.ValueCheck() );
        Leave( form );
        // After leaving, "10 mV" is stored as 0.01 in volts, compared to 12 decimal places; "abc"
        // fails ValueCheck and value stays 1.
        Assert.Equal( numeric ? 0.01 : 1, value.Value, 12 );
      }
    }

    [Fact]
    public void StripStringFieldSendsItsTextToTheProxy() {
      string value = "id";
      var field = new StripMenuTextBoxStringField();
      // The first lambda is the only way the field's text can reach value.
      field.TargetIdCoordinator.Proxy = new StringProxy( t => value = t, () => value, null, null, null );
      using ( var form = ShowWithOther( new ExtToolStrip { Items = { field } } ) ) {
        Ui.Tap( field.Control, new Point( 20, 8 ) );
        ( (TextBoxStringField)field.Control ).SelectAll();
        Ui.Type( "abc" );
        // value is checked only after focus has moved away, so the text must have reached the
        // proxy through that move.
        Leave( form );
        Assert.Equal( "abc", value );
      }
    }

    [Fact]
    public void StripDrawButtonShowsThePressedBackgroundWhilePressedAndRaisesClick() {
      // Two separate bitmaps, so the Image comparisons can tell which background is shown.
      Image normal = new Bitmap( 16, 16 ), pressed = new Bitmap( 16, 16 );
      var button = new StripMenuDrawButton { NormalBackground = normal, PressedBackground = pressed };
      int clicks = 0;
      button.Click += ( s, e ) => clicks++;
      using ( var form = ShowWithOther( new ExtToolStrip { Items = { button } } ) ) {
        // Button bounds are in the owning strip's coordinates, so the press goes to button.Owner,
        // 8 pixels inside the button.
        var at = button.Bounds.Location + new Size( 8, 8 );
        Ui.Mouse( button.Owner, at, true );
        bool shown = Ui.PumpUntil( () => button.Image == pressed );
        Ui.Mouse( button.Owner, at, false );   // released before any assertion, so no later test finds the button down
        Assert.True( shown );
        Assert.True( Ui.PumpUntil( () => clicks == 1 ) );
        Assert.Same( normal, button.Image );
      }
    }

    [Fact]
    public void OnScreenKeysAndButtonsShowWhileTheListHasFocusAndASelection() {
      var list = new ListView { View = View.Details, Bounds = new Rectangle( 10, 10, 150, 100 ) };
      list.Columns.Add( "Name", 120 );
      for ( int i = 0; i < 3; i++ ) list.Items.Add( "item " + i );
      // Both start hidden; the coordinator shows them only while the list has focus and a selected
      // item.
      var key = new ShiftKey { Bounds = new Rectangle( 200, 10, 60, 30 ), Visible = false };
      var button = new NonSelectableButton { Bounds = new Rectangle( 200, 50, 60, 30 ), Visible = false };
      using ( var form = ShowWithOther( list, key, button ) )
      using ( new ListViewOperationCoordinator( list, new ModifierKey[] { key }, new[] { button } ) ) {
        list.Focus();
        Ui.Pump( 50 );
        Assert.False( key.Visible || button.Visible );   // focus without a selection
        // Tapping row 0 selects it while the list keeps focus.
        Ui.Tap( list, new Point( 15, list.Items[0].Bounds.Y + 5 ) );
        Assert.True( Ui.PumpUntil( () => key.Visible && button.Visible ) );
        Leave( form );
        Assert.False( key.Visible || button.Visible );
        list.Focus();   // back, with the selection kept
        Assert.True( Ui.PumpUntil( () => key.Visible && button.Visible ) );
      }
    }
  }
}
