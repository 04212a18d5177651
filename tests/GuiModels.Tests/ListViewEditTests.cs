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
      list = new ScrollNoticeListView { View = View.Details, Bounds = new Rectangle( 10, 10, 360, 120 ) };
      foreach ( var name in new[] { "Name", "A", "B", "C", "Count" } ) list.Columns.Add( name, 60 );
      for ( int i = 0; i < 30; i++ ) list.Items.Add( new ListViewItem( new[] { "item " + i, "a" + i, "b", "c", "2" } ) );
      var form = Ui.Show( list, new TextBox { Bounds = new Rectangle( 10, 200, 80, 20 ), Name = "other" } );
      editor = new ListViewEditCoordinator( form, list );
      return form;
    }

    static T Box<T>( Form form ) where T : Control { return form.Controls.OfType<T>().Single(); }

    [Fact]
    public void BeginEditShowsABoxOverTheCellAndEnterCommitsItsText() {
      ScrollNoticeListView list;
      ListViewEditCoordinator editor;
      using ( var form = Show( out list, out editor ) ) {
        var edits = new List<string>();
        editor.AfterEdit += ( s, e ) => edits.Add( e.Item + ":" + e.Label );
        editor.BeginEdit( 1, 1 );
        var box = Box<TextBoxStringField>( form );
        Assert.True( box.Visible && box.Focused );
        var cell = list.Items[1].SubItems[1].Bounds;
        Assert.Equal( list.Location + new Size( cell.X, cell.Y ), box.Location );
        Assert.Equal( "a1", box.Text );
        Ui.Move( box, new Point( 10, 5 ) );
        Ui.Type( "new" );
        Ui.Key( Keys.Return );
        Ui.Pump( 100 );
        Assert.Equal( "new", list.Items[1].SubItems[1].Text );
        Assert.Equal( new[] { "1:new" }, edits );
        Assert.False( box.Visible );
      }
    }

    [Theory]
    [InlineData( true )]
    [InlineData( false )]
    public void ListenerCancellingTheEditOrEscBringsBackTheOldText( bool cancel ) {
      ScrollNoticeListView list;
      ListViewEditCoordinator editor;
      using ( var form = Show( out list, out editor ) ) {
        if ( cancel ) editor.AfterEdit += ( s, e ) => e.CancelEdit = true;
        editor.BeginEdit( 1, 1 );
        var box = Box<TextBoxStringField>( form );
        Ui.Move( box, new Point( 10, 5 ) );
        Ui.Type( "new" );
        Ui.Key( cancel ? Keys.Return : Keys.Escape );
        Ui.Pump( 100 );
        Assert.Equal( "a1", list.Items[1].SubItems[1].Text );
        Assert.Equal( "a1", box.Text );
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
        Ui.Move( box, new Point( 10, 5 ) );
        Ui.Type( "new" );
        var downArrow = new Point( list.ClientSize.Width - 5, list.ClientSize.Height - 5 );
        Ui.Mouse( list, downArrow, true );
        Ui.Mouse( list, downArrow, false );
        Assert.NotEqual( 0, list.TopItem.Index );
        Assert.False( box.Visible );
        Assert.Equal( "a1", list.Items[1].SubItems[1].Text );
      }
    }

    [Theory]
    [InlineData( "x-5.", "5" )]
    [InlineData( "0", "1" )]
    public void CountBoxTakesDigitsOnlyAndKeepsTheCountAtOneOrMore( string typed, string count ) {
      ScrollNoticeListView list;
      ListViewEditCoordinator editor;
      using ( var form = Show( out list, out editor ) ) {
        editor.BeginCountEdit( 2, 4 );
        var box = Box<TextBoxNumericField>( form );
        Assert.True( box.Visible && box.Focused );
        Assert.Equal( "2", box.Text );
        Ui.Move( box, new Point( 10, 5 ) );
        Ui.Type( typed );
        Assert.Equal( new string( typed.Where( char.IsDigit ).ToArray() ), box.Text );
        Ui.Key( Keys.Return );
        Ui.Pump( 100 );
        Assert.Equal( count, list.Items[2].SubItems[4].Text );
        Assert.False( box.Visible );
      }
    }

    [Fact]
    public void EnteringABoxAsksForTheTextBoxEditMenuAndLeavingForTheInitialOne() {
      ScrollNoticeListView list;
      ListViewEditCoordinator editor;
      using ( var form = Show( out list, out editor ) ) {
        var requests = new List<string>();
        editor.EditMenuChangeRequest += ( states, menu ) => requests.Add( menu.GetType().Name + " " + string.Join( "", states ) );
        editor.BeginEdit( 0, 1 );
        Ui.Tap( form.Controls["other"], new Point( 5, 5 ) );
        editor.BeginCountEdit( 0, 4 );
        Ui.Tap( form.Controls["other"], new Point( 5, 5 ) );
        Assert.Equal( new[] { "TextBoxStringField 11101001000", "TextBoxStringField 00000000000",
          "TextBoxNumericField 11101001000", "TextBoxNumericField 00000000000" }, requests );
      }
    }

    static Form ShowOnStrip( ToolStripItem item ) {
      return Ui.Show( new TextBox { Bounds = new Rectangle( 10, 100, 80, 20 ), Name = "other" }, new ExtToolStrip { Items = { item } } );
    }

    [Theory]
    [InlineData( "10 mV", true )]
    [InlineData( "abc", false )]
    public void StripNumericFieldChecksItsTextAndCommitsOnLeaving( string text, bool numeric ) {
      IQualifiedDouble value = new QualifiedDouble( 1 );
      var field = new StripMenuTextBoxNumericField();
      field.CounterCoordinator.Proxy = new NumericProxy( v => value = v, () => value, null, null, null, () => "V" );
      field.CounterCoordinator.Messenger = new RecordingMessenger();
      using ( var form = ShowOnStrip( field ) ) {
        Ui.Tap( field.NumericControl, new Point( 20, 8 ) );
        field.NumericControl.SelectAll();
        Ui.Type( text );
        Assert.Equal( numeric, field.ValueCheck() );
        Ui.Tap( form.Controls["other"], new Point( 5, 5 ) );
        Assert.Equal( numeric ? 0.01 : 1, value.Value, 12 );
      }
    }

    [Fact]
    public void StripStringFieldSendsItsTextToTheProxy() {
      string value = "id";
      var field = new StripMenuTextBoxStringField();
      field.TargetIdCoordinator.Proxy = new StringProxy( t => value = t, () => value, null, null, null );
      field.TargetIdCoordinator.Messenger = new RecordingMessenger();
      using ( var form = ShowOnStrip( field ) ) {
        Ui.Tap( field.Control, new Point( 20, 8 ) );
        ( (TextBoxStringField)field.Control ).SelectAll();
        Ui.Type( "abc" );
        Ui.Tap( form.Controls["other"], new Point( 5, 5 ) );
        Assert.Equal( "abc", value );
      }
    }

    [Fact]
    public void StripDrawButtonShowsThePressedBackgroundWhilePressedAndRaisesClick() {
      Image normal = new Bitmap( 16, 16 ), pressed = new Bitmap( 16, 16 );
      var button = new StripMenuDrawButton { NormalBackground = normal, PressedBackground = pressed };
      int clicks = 0;
      button.Click += ( s, e ) => clicks++;
      using ( var form = ShowOnStrip( button ) ) {
        var at = button.Bounds.Location + new Size( 8, 8 );
        Ui.Mouse( button.Owner, at, true );
        Assert.Same( pressed, button.Image );
        Ui.Mouse( button.Owner, at, false );
        Assert.Same( normal, button.Image );
        Assert.Equal( 1, clicks );
      }
    }

    [Fact]
    public void OnScreenKeysAndButtonsShowWhileTheListHasFocusAndASelection() {
      var list = new ListView { View = View.Details, Bounds = new Rectangle( 10, 10, 150, 100 ) };
      list.Columns.Add( "Name", 120 );
      for ( int i = 0; i < 3; i++ ) list.Items.Add( "item " + i );
      var key = new ShiftKey { Bounds = new Rectangle( 200, 10, 60, 30 ), Visible = false };
      var button = new NonSelectableButton { Bounds = new Rectangle( 200, 50, 60, 30 ), Visible = false };
      var other = new TextBox { Bounds = new Rectangle( 10, 150, 80, 20 ) };
      var onItem = new Point( 15, list.Items[0].Bounds.Y + 5 );
      using ( var form = Ui.Show( list, key, button, other ) )
      using ( new ListViewOperationCoordinator( list, new ModifierKey[] { key }, new[] { button } ) ) {
        foreach ( bool focused in new[] { true, false, true } ) {
          Ui.Tap( focused ? list : (Control)other, focused ? onItem : new Point( 5, 5 ) );
          Assert.Equal( focused, list.Focused && list.SelectedItems.Count == 1 );
          Assert.Equal( focused, key.Visible );
          Assert.Equal( focused, button.Visible );
        }
      }
    }
  }
}
