/*
 * Tests TextBoxVectorField and its grid editor against a VectorProxy built over Model. Field and
 * Host wire the field to a messenger and the proxy, with an "other" box to leave by. The value
 * tests check that a candidate name typed, wheeled or knob-turned is set, that a name the setter
 * refuses is kept as the script, and that "..." is shown, and never sent, when the value is
 * neither. The grid tests go through Edit, which opens the grid, runs an action on its DataGrid
 * and rethrows any handler exception on the test thread. TapCell, TapRowHeader, TypeInCell and
 * Press drive the grid for the clamping, growing, insert and delete, clipboard, cancel and
 * oversize cases.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Runtime.ExceptionServices;
using System.Windows.Forms;
using Agilent.BELDEREX.DataModels;
using Agilent.BELDEREX.GuiModels;
using KeyControl;
using Xunit;
using Grid = System.Windows.Forms.DataGrid;
using Pad = Agilent.BELDEREX.GuiModels.NumericKeyPad;

namespace GuiModels.Tests {
  // The vector field and its grid editor joined to a VectorProxy as a host joins them, worked by the real mouse and keyboard.
  public class VectorFieldTests {
    // The host's waveform behind the proxy: a candidate name, or a script for a name the setter refuses; a table in V.
    class Model {
      public IDescriptor Value = new Descriptor( "Sine" );
      public string Script;
      /// <summary>
      /// Data starts as one column: 1, 2, -0.5. Set stays null until the table setter runs, so a
      /// null Table means nothing was committed.
      /// </summary>
      public QualifiedDoubleTable Data = new QualifiedDoubleTable( new[] { 1, 2, -0.5 }, new QualifiedDouble() ), Set;
      /// <summary>
      /// The bounds are doubles because they feed Range directly: rows from MinRows to Rows,
      /// columns from 1 to Columns.
      /// </summary>
      public double MinRows = 1, Rows = 4, Columns = 3;
      public readonly DescriptorSet Candidates = new DescriptorSet();
      public readonly VectorProxy Proxy;
      public Model() {
        foreach ( var name in new[] { "Sine", "Square", "Triangle" } ) Candidates.Add( new Descriptor( name ) );
        // A name outside Candidates throws, and the field then keeps it as the script; a valid
        // name clears Script. The last ranges act as the cell limits (12 clamps to 10), the row
        // count limits and the column count limits.
        Proxy = new VectorProxy( v => { if ( !Candidates.Contains( v ) ) throw new ArgumentException(); Value = v; Script = null; },
          () => Value, s => Script = s, () => Script, () => Candidates, t => Set = t, () => Data,
          () => Range( -10, 10 ), () => "V", () => Range( MinRows, Rows ), () => Range( 1, Columns ) );
      }
      static QualifiedDoubleRange Range( double min, double max ) {
        return new QualifiedDoubleRange { MinValue = new QualifiedDouble( min ), MaxValue = new QualifiedDouble( max ) };
      }
      /// <summary>
      /// Each column of Set is joined with commas and the columns with "|": two columns of four
      /// give "1,2,-0.5,0|0,0,0,0".
      /// </summary>
      public string Table { get { return Set == null ? null : string.Join( "|", Enumerable.Range( 0, Set.Length ).Select( c => string.Join( ",", Set[c] ) ) ); } }
    }

    static TextBoxVectorField Field( Model model, RecordingMessenger messenger ) {
      var field = new TextBoxVectorField { Location = new Point( 10, 10 ) };
      field.Coordinator.Messenger = messenger;
      field.Coordinator.Proxy = model.Proxy;
      return field;
    }

    static Form Host( TextBoxVectorField field ) {
      return Ui.Show( new TextBox { Bounds = new Rectangle( 10, 150, 80, 20 ), Name = "other" }, field );
    }

    /// <summary>
    /// The field must hold exactly one TextBox, or Single throws.
    /// </summary>
    static TextBox Box( TextBoxVectorField field ) { return field.Controls.OfType<TextBox>().Single(); }

    [Fact]
    public void TypedWheeledOrKnobbedCandidateIsSetAndARefusedNameBecomesTheScript() {
      var model = new Model();
      var field = Field( model, new RecordingMessenger() );
      int changed = 0;
      field.Coordinator.ValueChanged += ( s, e ) => changed++;
      using ( var form = Host( field ) ) {
        var box = Box( field );
        Ui.Tap( box, new Point( 20, 8 ) );
        box.SelectAll();
        Ui.Type( "Square" );
        Ui.Tap( form.Controls["other"], new Point( 5, 5 ) );
        // The typed candidate went through the value setter.
        Assert.Equal( "Square", model.Value.Name );
        Assert.Equal( 1, changed );
        Ui.Tap( box, new Point( 20, 8 ) );
        Ui.Wheel( box, new Point( 20, 8 ), 2 );   // the second notch is past the end and keeps Triangle
        // changed goes from 1 to 3: the two notches count as two more changes after the typed
        // Square.
        Assert.True( Ui.PumpUntil( () => changed == 3 ) );
        Assert.Equal( "Triangle", field.Text );
        // One knob step back goes from Triangle to Square.
        FrontPanel.TurnKnob( -1 );
        Assert.True( Ui.PumpUntil( () => model.Value.Name == "Square" ) );
        box.SelectAll();
        Ui.Type( "Saw" );
        Ui.Tap( form.Controls["other"], new Point( 5, 5 ) );
        // "Saw" is not a candidate, so the setter refuses it and it becomes the script.
        Assert.Equal( "Saw", model.Script );
        Assert.Equal( "Saw", field.Text );
        // Count trace: 3 after the wheel, 4 after the knob, 5 after the script.
        Assert.Equal( 5, changed );
      }
    }

    [Theory]
    [InlineData( "Square", null, "Square" )]
    [InlineData( "Square", "x*2", "x*2" )]
    [InlineData( "Saw", null, "..." )]
    public void FieldShowsTheScriptElseACandidateValueElseDotsThatAreNeitherSentNorSteppedFrom( string value, string script, string shown ) {
      var model = new Model();
      var field = Field( model, new RecordingMessenger() );
      using ( var form = Host( field ) ) {
        model.Value = new Descriptor( value );
        model.Script = script;
        ( (IVectorProxyManip)model.Proxy ).AssertValueChange();
        Assert.Equal( shown, field.Text );
        if ( shown != "..." ) return;
        Ui.Tap( Box( field ), new Point( 20, 8 ) );
        Ui.Wheel( Box( field ), new Point( 20, 8 ), 1 );
        Ui.Tap( form.Controls["other"], new Point( 5, 5 ) );
        Assert.Equal( "Saw", model.Value.Name );
        // Neither the wheel notch from "..." nor leaving changed the model: Value stays Saw and
        // Script stays null.
        Assert.Null( model.Script );
      }
    }

    [Fact]
    public void ValidateFieldSendsNoDotsAndStoresARefusedNameAsTheScript() {
      var model = new Model { Value = new Descriptor( "Saw" ) };
      var field = Field( model, new RecordingMessenger() );
      using ( var form = Host( field ) ) {
        Assert.Equal( "...", field.Text );
        field.Coordinator.ValidateField();   // as a host commits its fields
        // The dots were not sent, so Value is still Saw.
        Assert.Equal( "Saw", model.Value.Name );
        var box = Box( field );
        Ui.Tap( box, new Point( 20, 8 ) );
        box.SelectAll();
        Ui.Type( "Ramp" );
        field.Coordinator.ValidateField();
        // The refused "Ramp" lands in Script through ValidateField alone.
        Assert.Equal( "Ramp", model.Script );
      }
    }

    [Fact]
    public void KeypadButtonOpensTheKeypadOnTheFieldAndItsTextIsCommitted() {
      var model = new Model();
      var field = Field( model, new RecordingMessenger() );
      int opened = 0, closed = 0;
      field.Coordinator.KeypadOpen += ( s, e ) => opened++;
      field.Coordinator.KeypadClosed += ( s, e ) => closed++;
      using ( var pad = new Pad() )
      using ( var form = Host( field ) ) {
        field.Coordinator.SetKeypad( pad );
        Ui.WhenShown( pad, () => {
          foreach ( var code in new[] { "3", "{ENTER}" } ) {
            var key = pad.Controls.OfType<Pad.ClickButton>().Single( k => k.KeyCode == code );
            Ui.Click( key.PointToScreen( new Point( key.Width / 2, key.Height / 2 ) ) );
          }
        } );
        Ui.Tap( field.Controls.Find( "keypadButton", true ).Single(), new Point( 8, 9 ) );
        // The pad was opened on this field.
        Assert.Same( field, pad.ParentField );
        // Exactly one KeypadOpen and one KeypadClosed around the keypad session.
        Assert.Equal( new[] { 1, 1 }, new[] { opened, closed } );
        // "3" is not a candidate, so it is stored as the script.
        Assert.Equal( "3", model.Script );
        Assert.Equal( "3", field.Text );
      }
    }

    [Fact]
    public void GridOnlySetAndClearedLeavesTheTextBoxEndingBeforeTheKeypadButton() {
      var field = new TextBoxVectorField { Width = 120 };
      using ( var form = Ui.Show( field ) ) {
        field.GridOnly = true;
        Assert.Equal( 120, Box( field ).Right );
        field.GridOnly = false;
        // Without GridOnly the box stops 17 px short of the field's 120 px width, leaving room for
        // the keypad button.
        Assert.Equal( 103, Box( field ).Right );
      }
    }

    // Opens the grid with the field's grid button and runs act on its data grid once it is up; act closes it (else it is
    // hidden 3 s later). The grid closes only once act has returned to its loop. An exception out of a grid handler fails
    // the test (Mono would show its exception dialog and wait).
    static void Edit( TextBoxVectorField field, Action<Grid> act ) {
      var grid = field.Grid;
      Exception failed = null;
      // Only the first exception is kept. Hiding the grid lets the tap on the grid button return.
      System.Threading.ThreadExceptionEventHandler thrown = ( s, e ) => { failed = failed ?? e.Exception; grid.Visible = false; };
      var timer = new Timer { Interval = 100 };
      // The timer polls every 100 ms and stops itself as soon as the grid is visible, so act runs
      // only once.
      timer.Tick += ( s, e ) => {
        if ( !grid.Visible ) return;
        timer.Stop();
        try { act( (Grid)grid.Controls.Find( "dataGrid", true ).Single() ); } catch ( Exception x ) { thrown( s, new System.Threading.ThreadExceptionEventArgs( x ) ); }
        Ui.Guard( grid );
      };
      timer.Start();
      Application.ThreadException += thrown;
      // The handler and the timer are removed in finally even if the tap throws.
      try { Ui.Tap( field.Controls.Find( "gridButton", true ).Single(), new Point( 8, 9 ) ); }
      finally { Application.ThreadException -= thrown; timer.Dispose(); }
      // ExceptionDispatchInfo rethrows the exception with its original stack trace.
      if ( failed != null ) ExceptionDispatchInfo.Capture( failed ).Throw();
    }

    static void Press( TextBoxVectorField field, string button ) {
      Ui.Tap( field.Grid.Controls.Find( button, true ).Single(), new Point( 10, 8 ) );
    }

    static void TapCell( Grid data, int row, int column ) {
      // (10, 5) past the cell's top left corner lies inside the cell.
      Ui.Tap( data, data.GetCellBounds( row, column ).Location + new Size( 10, 5 ) );
    }

    static void TapRowHeader( Grid data, int row ) {
      // x = 10 falls in the row header, to the left of column 0.
      Ui.Tap( data, new Point( 10, data.GetCellBounds( row, 0 ).Y + 5 ) );
    }

    static void TypeInCell( Grid data, string text ) {
      // The cell editor is the grid's only ManualValidationalTextBoxNumericField.
      var cell = data.Controls.OfType<ManualValidationalTextBoxNumericField>().Single();
      Ui.Tap( cell, new Point( 10, 5 ) );
      cell.SelectAll();
      Ui.Type( text );
    }

    [Fact]
    public void GridButtonShowsTheDataWithTheUnitAndOkSetsTheEditedTableClamped() {
      var model = new Model();
      var field = Field( model, new RecordingMessenger() );
      using ( var form = Host( field ) ) {
        Edit( field, data => {
          // Cells show their values with the unit; -0.5 V is shown as -500 mV.
          Assert.Equal( new object[] { "1 V", "2 V", "-500 mV" }, new[] { data[0, 0], data[1, 0], data[2, 0] } );
          TypeInCell( data, "12" );
          TapCell( data, 1, 0 );
          // Moving to row 1 commits the 12, which the value range clamps to 10 V.
          Assert.Equal( "10 V", data[0, 0] );
          Press( field, "button_Ok" );
        } );
        // Only row 0 changed in the committed table.
        Assert.Equal( "10,2,-0.5", model.Table );
      }
    }

    [Fact]
    public void StarRowAndColumnAddALineUpToTheMaximum() {
      var model = new Model();
      var field = Field( model, new RecordingMessenger() );
      using ( var form = Host( field ) ) {
        Edit( field, data => {
          var table = (DataTable)data.DataSource;
          TapCell( data, 3, 0 );   // the "*" row
          TapCell( data, 0, 1 );   // the "*" column
          Assert.Equal( 4, table.Rows.Count );   // 4 rows, the maximum: no "*" row any more
          Assert.Equal( 3, table.Columns.Count );
          Press( field, "button_Ok" );
        } );
        // The new row and the new column are filled with 0; the committed table has two columns of
        // four values.
        Assert.Equal( "1,2,-0.5,0|0,0,0,0", model.Table );
      }
    }

    [Fact]
    public void InsertAndDeleteKeepTheRowsWithinTheDimensionRange() {
      var model = new Model { MinRows = 2 };
      var field = Field( model, new RecordingMessenger() );
      using ( var form = Host( field ) ) {
        Edit( field, data => {
          var table = (DataTable)data.DataSource;
          var menu = data.ContextMenu.MenuItems;
          TapRowHeader( data, 1 );
          menu[2].PerformClick();   // Insert
          // Joins column 0 of every DataTable row; a trailing empty entry is the "*" row.
          Func<string> rows = () => string.Join( ",", table.Rows.Cast<DataRow>().Select( r => r[0] ) );
          Assert.Equal( "1 V,0 V,2 V,-500 mV", rows() );   // the maximum of 4 rows: no "*" row
          for ( int i = 0; i < 3; i++ ) {
            TapRowHeader( data, 0 );
            menu[3].PerformClick();   // Delete: the third is refused at the minimum of 2 rows
          }
          // Trace: Insert at row 1 gives 1, 0, 2, -0.5. Two deletes at row 0 leave 2, -0.5, and
          // the "*" row comes back below the maximum.
          Assert.Equal( "2 V,-500 mV,", rows() );
          Press( field, "button_Ok" );
        } );
        // The "*" row is not committed.
        Assert.Equal( "2,-0.5", model.Table );
      }
    }

    [Fact]
    public void CopyPutsTheSelectionOnTheClipboardAsTsv() {
      // Two columns, [1, 2] and [3, 4], so grid row 0 holds 1 and 3.
      var field = Field( new Model { Data = new QualifiedDoubleTable( new[] { new[] { 1.0, 2 }, new[] { 3.0, 4 } }, new QualifiedDouble() ) }, new RecordingMessenger() );
      Clipboard.Clear();
      using ( var form = Host( field ) ) {
        Edit( field, data => {
          var edit = field.Grid.Menu.MenuItems[1].MenuItems;
          edit[4].PerformClick();   // Select All
          edit[0].PerformClick();   // Copy
          Press( field, "button_Cancel" );
        } );
        // The clipboard text separates cells in a row with tabs and rows with CRLF.
        Assert.Equal( "1\t3\r\n2\t4", Clipboard.GetText() );   // Mono's X11 clipboard works within the process
      }
    }

    [Fact]
    public void ASelectedColumnKeepsItsValuesWhenAnotherCellIsClicked() {
      // Column 0 is 10, 3, 0 and column 1 is 1, 1, 1.
      var model = new Model { Data = new QualifiedDoubleTable( new[] { new[] { 10.0, 3, 0 }, new[] { 1.0, 1, 1 } }, new QualifiedDouble() ) };
      var field = Field( model, new RecordingMessenger() );
      Clipboard.Clear();
      using ( var form = Host( field ) ) {
        Edit( field, data => {
          var cell = data.GetCellBounds( 0, 0 );
          Ui.Tap( data, new Point( cell.X + 10, cell.Y - 5 ) );   // the column's header
          // Row 3 is the "*" row below the three data rows, so this tap lands below every row.
          Ui.Tap( data, new Point( cell.X + 10, data.GetCellBounds( 3, 0 ).Bottom + 10 ) );   // below the rows
          data.ContextMenu.MenuItems[0].PerformClick();   // Copy
          TapCell( data, 1, 1 );
          // Clicking another cell after a column selection leaves column 0's values unchanged.
          Assert.Equal( new object[] { "10 V", "3 V", "0 V" }, new[] { data[0, 0], data[1, 0], data[2, 0] } );
          Press( field, "button_Ok" );
        } );
        // A single column is copied as one value per line.
        Assert.Equal( "10\r\n3\r\n0", Clipboard.GetText() );
        Assert.Equal( "10,3,0|1,1,1", model.Table );
      }
    }

    [Theory]
    [InlineData( "7,8\r\n9,6", null )]
    [InlineData( "7\t8\n9\t6", null )]
    [InlineData( "7\t8\t9\t6", typeof( PasteDataOutOfRangeException ) )]
    [InlineData( "abc", typeof( InvalidFormatOfPasteDataException ) )]
    public void PasteWritesACsvOrTsvBlockAtTheCurrentCellGrowingTheTableOrReportsWhyNot( string text, Type error ) {
      var model = new Model();
      var messenger = new RecordingMessenger();
      var field = Field( model, messenger );
      using ( var form = Host( field ) ) {
        Edit( field, data => {
          Clipboard.SetText( text );
          TapCell( data, 2, 0 );
          data.ContextMenu.MenuItems[1].PerformClick();   // Paste
          Press( field, error == null ? "button_Ok" : "button_Cancel" );
        } );
        // Paste at row 2 of column 0: "7,8" overwrites -0.5 and adds 8, and "9,6" adds a row,
        // giving 1,2,7,9 and 0,0,8,6. Four values in one row are past the 3-column maximum. "abc"
        // is not a number. On an error, Cancel leaves Set null.
        Assert.Equal( error == null ? "1,2,7,9|0,0,8,6" : null, model.Table );
        // Exactly the reported exception, or no message at all on success.
        Assert.Equal( error, messenger.Shown.SingleOrDefault()?.GetType() );
      }
    }

    [Fact]
    public void ColumnOnASortedViewBlanksTheCreatorRowWhereTheViewShowsIt() {
      var table = new DataTable( "t" );
      table.Columns.Add( "a" );
      foreach ( var v in new[] { "1", "2", "3" } ) table.Rows.Add( v );
      var style = new DataGridTableStyle { MappingName = "t" };
      // The third argument gives row "3" as the creator row for the column.
      style.GridColumnStyles.Add( new DataGridNumericTextFieldColumn( new TextBoxNumericField(), () => null, () => table.Rows[2] ) { MappingName = "a" } );
      // Sorted descending, the creator row "3" is shown first.
      var grid = new Grid { Bounds = new Rectangle( 10, 10, 200, 120 ), DataSource = new DataView( table ) { Sort = "a DESC" } };
      grid.TableStyles.Add( style );
      using ( var form = Ui.Show( grid ) )
      using ( var shot = new Bitmap( grid.Width, grid.Height ) ) {
        grid.DrawToBitmap( shot, new Rectangle( Point.Empty, grid.Size ) );
        Func<int, bool> inked = row => {
          var cell = grid.GetCellBounds( row, 0 );
          // Looks inside the cell, 1 px in from its border, for any dark pixel.
          return Enumerable.Range( cell.Left + 1, cell.Width - 2 ).Any( x => Enumerable.Range( cell.Top + 1, cell.Height - 2 ).Any( y => shot.GetPixel( x, y ).GetBrightness() < 0.5 ) );
        };
        Assert.Equal( new object[] { "3", "2", "1" }, new[] { grid[0, 0], grid[1, 0], grid[2, 0] } );
        Assert.Equal( new[] { false, true, true }, new[] { inked( 0 ), inked( 1 ), inked( 2 ) } );   // the creator row "3" is blank
      }
    }

    [Fact]
    public void CancelAfterAnEditAsksFirstAndSetsNothing() {
      var model = new Model();
      var field = Field( model, new RecordingMessenger() );
      var answers = new Queue<string>( new[] { "Cancel", "OK" } );   // stay, then leave
      Form answered = null;
      var timer = new Timer { Interval = 100 };   // the box comes up inside the tap on the grid's Cancel
      timer.Tick += ( s, e ) => {
        // The confirmation box is found by its title; answered keeps the same box from being
        // answered twice.
        var box = Application.OpenForms.Cast<Form>().FirstOrDefault( f => f.Visible && f.Text == "Cancel Editing" );
        if ( box == null || box == answered ) return;
        answered = box;
        var answer = answers.Dequeue();
        Ui.Click( box.Controls.OfType<Button>().Single( b => b.Text == answer ).PointToScreen( new Point( 10, 5 ) ) );
      };
      using ( var form = Host( field ) ) {
        timer.Start();
        Edit( field, data => {
          TypeInCell( data, "5" );
          TapCell( data, 1, 0 );
          Press( field, "button_Cancel" );
          // The first answer, Cancel, keeps editing: the box closes and the grid stays up.
          Assert.True( Ui.PumpUntil( () => answered != null && !answered.Visible ) );
          Assert.True( field.Grid.Visible );
          Press( field, "button_Cancel" );   // the grid closes once back in its loop
        } );
        timer.Dispose();
        // Both answers were used, and leaving with OK after the edit set nothing.
        Assert.Empty( answers );
        Assert.Null( model.Set );
      }
    }

    [Fact]
    public void DimensionsOverTheLimitReachTheMessengerAndShowNoGrid() {
      // 101 rows by 100 columns.
      var model = new Model { Rows = 101, Columns = 100 };
      var messenger = new RecordingMessenger();
      var field = Field( model, messenger );
      int ended = 0;
      field.Coordinator.EditEnded += ( s, e ) => ended++;
      using ( var form = Host( field ) ) {
        Ui.Guard( field.Grid );
        Ui.Tap( field.Controls.Find( "gridButton", true ).Single(), new Point( 8, 9 ) );
        Assert.IsType<GridDataOutOfSizeException>( messenger.Shown.Single() );
        Assert.False( field.Grid.Visible );
        // No grid was shown, yet EditEnded was still raised once.
        Assert.Equal( 1, ended );
      }
    }
  }
}
