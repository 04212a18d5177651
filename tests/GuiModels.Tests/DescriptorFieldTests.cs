/*
 * Puts descriptor and descriptor-set fields on a real form and drives them with clicks, typed
 * keys, front-panel keys and timers. Each test checks what reaches the proxy setters, what the
 * messenger is shown, and what text and focus remain. Proxies are lambdas over local variables, so
 * each test reads back exactly what a field committed. Modal selectors are answered by timers that
 * poll Application.OpenForms, because the click that opens a selector returns only once it closes.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Agilent.BELDEREX.DataModels;
using Agilent.BELDEREX.GuiModels;
using KeyControl;
using Xunit;

namespace GuiModels.Tests {
  public class DescriptorFieldTests {
    static DescriptorSet Set( params string[] names ) {
      var set = new DescriptorSet();
      foreach ( var name in names ) set.Add( new Descriptor( name ) );
      return set;
    }

    /// <summary>
    /// Reuses the click helper from StringFieldTests.
    /// </summary>
    static void Click( Control control, int x = 5, int y = 5 ) { StringFieldTests.Click( control, x, y ); }

    /// <summary>
    /// Returns the control to place on the form and, through field, the ComboBoxDescriptorField
    /// inside it; for a plain field the two are the same object.
    /// </summary>
    static Control Host( string kind, out ComboBoxDescriptorField field ) {
      switch ( kind ) {
        case "LeftLabeled": { var host = new LeftLabeledComboBoxDescriptorField(); field = host.Field; return host; }
        case "TopLabeled": { var host = new TopLabeledComboBoxDescriptorField(); field = host.Field; return host; }
        case "FocusReactive": { var host = new FocusReactiveComboBoxDescriptorField(); field = host.FocusedField; return host; }
        case "FocusReactiveIconic": { var host = new FocusReactiveIconicComboBoxDescriptorField(); field = host.FocusedField; return host; }
        case "TopLabeledFocusReactive": { var host = new TopLabeledFocusReactiveComboBoxDescriptorField(); field = host.Field; return host; }
        default: field = new ComboBoxDescriptorField(); return field;
      }
    }

    [Theory]
    [InlineData( "Field" )]
    [InlineData( "LeftLabeled" )]
    [InlineData( "TopLabeled" )]
    [InlineData( "FocusReactive" )]
    [InlineData( "FocusReactiveIconic" )]
    [InlineData( "TopLabeledFocusReactive" )]
    public void TypedCandidateNameSetsThatDescriptor( string kind ) {
      ComboBoxDescriptorField field;
      var host = Host( kind, out field );
      host.Location = new Point( 10, 10 );
      var candidates = Set( "Alpha", "Beta" );
      // value backs the getter, while set stays null until the setter runs, so it records only a
      // commit.
      IDescriptor value = candidates[0], set = null;
      field.Coordinator.Messenger = new RecordingMessenger();
      field.Coordinator.Proxy = new DescriptorProxy( d => set = value = d, () => value, null, null, () => candidates );
      // Clicking this box moves the focus away, and that is what commits the typed text.
      var other = new TextBox { Bounds = new Rectangle( 10, 150, 80, 20 ) };
      using ( var form = Ui.Show( other, host ) ) {
        var reactive = field.Parent as FocusReactiveControl;
        Click( reactive ?? (Control)field );   // a focus-reactive field shows a label until clicked
        Assert.True( field.Focused );
        field.Highlight();   // the click put the caret in "Alpha"
        Ui.Type( "Beta" );
        Click( other );
        // The committed object is the candidate itself, not a new descriptor with the same name.
        Assert.Same( candidates[1], set );
        // A focus-reactive host shows the value in its unfocused label once focus has left.
        Assert.Equal( "Beta", reactive != null ? reactive.UnfocusedLabel.Text : field.Text );
      }
    }

    [Fact]
    public void UnknownNameWithoutScriptSetterIsReportedAndKeepsFocus() {
      var field = new ComboBoxDescriptorField { Location = new Point( 10, 10 ) };
      var messenger = new RecordingMessenger();
      int sets = 0;
      field.Coordinator.Messenger = messenger;
      // There is no script setter, so a typed name outside the candidates never reaches the
      // setter; the field keeps the focus and reports NotCandidateInputException.
      field.Coordinator.Proxy = new DescriptorProxy( d => sets++, null, null, null, () => Set( "Alpha", "Beta" ) );
      var other = new TextBox { Bounds = new Rectangle( 10, 150, 80, 20 ) };
      using ( var form = Ui.Show( other, field ) ) {
        Click( field );
        Ui.Type( "Gamma" );
        Click( other );
        Assert.True( field.Focused );
        Assert.Equal( 0, sets );
        Assert.NotEmpty( messenger.Shown );   // Mono retries the focus change, so it may come twice
        Assert.All( messenger.Shown, m => Assert.IsType<NotCandidateInputException>( m ) );
      }
    }

    /// <summary>
    /// Typing "A, C" and leaving commits those two. The multi-select button then opens a
    /// ListedItemsSelector modally, where a timer checks that A and C come pre-ticked, ticks B and
    /// accepts.
    /// </summary>
    [Fact]
    public void SetFieldTakesTypedListAndCheckedItemsOfTheSelector() {
      var field = new ComboBoxDescriptorSetField { Location = new Point( 10, 10 ) };
      var candidates = Set( "A", "B", "C" );
      IDescriptorSet values = Set();
      var sets = new List<IDescriptor[]>();
      field.Coordinator.Messenger = new RecordingMessenger();
      field.Coordinator.Proxy = new DescriptorSetProxy( v => { values = v; sets.Add( v.ToArray() ); }, () => values, () => candidates );
      var other = new TextBox { Bounds = new Rectangle( 10, 150, 80, 20 ) };
      using ( var form = Ui.Show( other, field ) ) {
        Click( field );
        Ui.Type( "A, C" );
        Click( other );
        Assert.Equal( new[] { "A", "C" }, sets.Single().Select( d => d.Name ) );

        string[] checkedFirst = null;
        var timer = new Timer { Interval = 100 };
        timer.Tick += ( s, e ) => {
          var selector = Application.OpenForms.OfType<ListedItemsSelector>().FirstOrDefault();
          if ( selector == null || !selector.Visible ) return;
          // Disposed at the first tick that finds the selector, so the answer is given only once.
          timer.Dispose();
          Ui.Guard( selector );
          var list = selector.Controls.OfType<CheckedListBox>().Single();
          checkedFirst = list.CheckedItems.Cast<object>().Select( o => o.ToString() ).ToArray();
          Ui.Mouse( list, list.GetItemRectangle( 1 ).Location + new Size( 5, 5 ), true );   // ticks B
          Ui.Mouse( list, list.GetItemRectangle( 1 ).Location + new Size( 5, 5 ), false );
          Click( (Button)selector.AcceptButton );
        };
        timer.Start();
        Click( field.Controls.OfType<Button>().Single() );   // the multi-select button
        Assert.Equal( new[] { "A", "C" }, checkedFirst );
        Assert.Equal( 2, sets.Count );
        // The accepted set comes in candidate order, and the focus goes back to the field.
        Assert.Equal( candidates.ToArray(), sets[1] );
        Assert.Equal( "A, B, C", field.Text );
        Assert.True( field.Focused );
      }
    }

    [Fact]
    public void SetFieldReturnValidatesAndEscapeBringsBackTheStoredSet() {
      var field = new ComboBoxDescriptorSetField { Location = new Point( 10, 10 ) };
      var candidates = Set( "A", "B", "C", "D" );
      IDescriptorSet values = Set( "B" );
      var messenger = new RecordingMessenger();
      field.Coordinator.Messenger = messenger;
      // The setter refuses any set whose text contains Z, so "A, Z" fails and "B" stays stored.
      field.Coordinator.Proxy = new DescriptorSetProxy( v => { if ( v.ToString().Contains( "Z" ) ) throw new ArgumentException(); values = v; }, () => values, () => candidates );
      var other = new TextBox { Bounds = new Rectangle( 10, 150, 80, 20 ) };
      using ( var form = Ui.Show( field, other ) ) {
        Click( field );
        field.Highlight();
        Ui.Type( "A, Z" );
        Ui.Key( Keys.Return );   // the setter refuses Z: reported, and the focus stays
        // The report may arrive after the key is handled, so messages are pumped until it comes.
        Assert.True( Ui.PumpUntil( () => messenger.Shown.Count > 0 ) );
        Assert.True( field.Focused );
        Ui.Key( Keys.Escape );
        // Escape replaces the typed text with the getter's value.
        Assert.Equal( "B", field.Text );
      }
    }

    /// <summary>
    /// The field shows the script getter's text when it is not null and the descriptor name
    /// otherwise; AssertValueChange makes it read both again.
    /// </summary>
    [Fact]
    public void TextFieldShowsTheScriptElseTheNameAndFollowsAssertValueChange() {
      IDescriptor value = new Descriptor( "Alpha" );
      string script = null;
      var messenger = new RecordingMessenger();
      var field = new TextBoxDescriptorField { Location = new Point( 10, 10 ) };
      var proxy = new DescriptorProxy( null, () => value, null, () => script == "!" ? throw new InvalidOperationException() : script, null );
      field.Coordinator.Messenger = messenger;
      field.Coordinator.Proxy = proxy;
      using ( var form = Ui.Show( field ) ) {
        Assert.Equal( "Alpha", field.Text );
        script = "$a";
        ( (IDescriptorProxyManip)proxy ).AssertValueChange();
        Assert.Equal( "$a", field.Text );
        script = null;
        value = new Descriptor( "Beta" );
        ( (IDescriptorProxyManip)proxy ).AssertValueChange();
        Assert.Equal( "Beta", field.Text );
        script = "!";   // a getter that fails is reported and the text stays
        ( (IDescriptorProxyManip)proxy ).AssertValueChange();
        Assert.Equal( "Beta", field.Text );
        Assert.IsType<InvalidOperationException>( messenger.Shown.Single() );
      }
    }

    [Fact]
    public void TextFieldValidateFieldSendsTheTypedScriptAndRaisesValueChanged() {
      string script = null;
      int changed = 0;
      var messenger = new RecordingMessenger();
      var field = new TextBoxDescriptorField { Location = new Point( 10, 10 ), ReadOnly = false };
      field.Coordinator.Messenger = messenger;
      // The script setter stores the typed text and throws for "bad".
      field.Coordinator.Proxy = new DescriptorProxy( null, () => new Descriptor( "Alpha" ), t => script = t == "bad" ? throw new ArgumentException() : t, () => script, null );
      field.Coordinator.ValueChanged += ( s, e ) => changed++;
      using ( var form = Ui.Show( field ) ) {
        Click( field );
        field.Highlight();
        Ui.Type( "abc" );
        // ValidateField sends the typed text to the script setter and raises ValueChanged once.
        field.Coordinator.ValidateField();
        Assert.Equal( "abc", script );
        Assert.Equal( 1, changed );
        field.Highlight();
        Ui.Type( "bad" );   // a refused script is reported and changes nothing
        // A refused script leaves ValidateField as the exception and is also shown by the
        // messenger, and ValueChanged is not raised.
        Assert.Throws<ArgumentException>( () => field.Coordinator.ValidateField() );
        Assert.Equal( 1, changed );
        Assert.IsType<ArgumentException>( messenger.Shown.Single() );
      }
    }

    /// <summary>
    /// The column takes table.Rows[0], "A", as its creative row. With the view sorted in descending
    /// order, that row is shown last, at grid row 2, and only that cell is painted in the control
    /// color.
    /// </summary>
    [Fact]
    public void GridColumnBlanksTheCreativeRowWhereASortedViewShowsIt() {
      var table = new DataTable( "Modes" );
      table.Columns.Add( "Name" );
      foreach ( var name in new[] { "A", "B", "C" } ) table.Rows.Add( name );
      var style = new DataGridTableStyle { MappingName = "Modes" };
      style.GridColumnStyles.Add( new DataGridDescriptorTextFieldColumn( new ComboBoxDescriptorField(), () => null, () => table.Rows[0] ) { MappingName = "Name", Width = 80 } );
      var grid = new System.Windows.Forms.DataGrid { Bounds = new Rectangle( 10, 10, 200, 150 ) };
      grid.TableStyles.Add( style );
      grid.DataSource = new DataView( table ) { Sort = "Name DESC" };   // shows C, B, A
      using ( var form = Ui.Show( grid ) ) {
        Func<int, bool> blank = row => {
          var cell = grid.GetCellBounds( row, 0 );
          using ( var shot = new Bitmap( 1, 1 ) ) {
            // Samples one screen pixel 3 pixels inside the top right corner of the cell, so the
            // form must be on screen and uncovered.
            using ( var g = Graphics.FromImage( shot ) ) g.CopyFromScreen( grid.PointToScreen( new Point( cell.Right - 3, cell.Top + 3 ) ), Point.Empty, new Size( 1, 1 ) );
            return shot.GetPixel( 0, 0 ).ToArgb() == SystemColors.Control.ToArgb();
          }
        };
        Assert.False( blank( 0 ) );
        Assert.True( blank( 2 ) );
      }
    }

    // Answers the first shown dialog of type T, which the field makes itself.
    static void WhenShown<T>( Action<T> answer ) where T : Form {
      // Polls every 100 ms because the click that opens the dialog blocks in its modal loop, and
      // the ticks still run inside that loop.
      var timer = new Timer { Interval = 100 };
      timer.Tick += ( s, e ) => {
        var dialog = Application.OpenForms.OfType<T>().FirstOrDefault( f => f.Visible );
        if ( dialog == null ) return;
        timer.Dispose();
        Ui.WhenShown( dialog, () => answer( dialog ) );
      };
      timer.Start();
    }

    static void Tap( Form dialog, string name, int item = -1 ) {
      var control = dialog.Controls.Find( name, true ).Single();
      // With an item index it clicks 5 pixels inside that ListView item; otherwise it clicks 5
      // pixels inside the control's corner.
      var at = item < 0 ? Point.Empty : ( (ListView)control ).Items[item].Bounds.Location;
      Click( control, at.X + 5, at.Y + 5 );
    }

    [Fact]
    public void TextSetFieldsSelectorAddsRemovesTakesTypedNamesAndOkSetsTheChosen() {
      var field = new TextBoxDescriptorSetField { Location = new Point( 10, 10 ) };
      var candidates = Set( "A", "B", "C" );
      IDescriptorSet values = Set( "A" );
      var sets = new List<string>();
      var messenger = new RecordingMessenger();
      field.Coordinator.Messenger = messenger;
      field.Coordinator.Proxy = new DescriptorSetProxy( v => { values = v; sets.Add( v.ToString() ); }, () => values, () => candidates );
      var button = field.Controls.Find( "multiSelectButton", true ).Single();
      using ( var form = Ui.Show( field ) ) {
        form.Location = new Point( 300, 300 );   // the selector, bigger than the form, is centred on it
        // A is selected at first, so the unselected list holds B and C and item 0 is B. After B
        // goes in and A comes out, OK commits just "B".
        WhenShown<SeparatedItemSelector>( selector => {
          Tap( selector, "unSelectListView", 0 );   // B
          Tap( selector, "selectButton" );
          Tap( selector, "selectListView", 0 );   // A
          Tap( selector, "unSelectButton" );
          Tap( selector, "okButton" );
        } );
        Click( button );
        Assert.Equal( "B", sets.Single() );
        WhenShown<SeparatedItemSelector>( selector => {
          // "Zed" is not a candidate but is added as a new name. Adding "B" again is refused as a
          // duplicate and reported once, and OK commits "B, Zed".
          foreach ( var name in new[] { "Zed", "B" } ) {
            Tap( selector, "addTextBox" );
            Ui.Type( name );
            Tap( selector, "addButton" );
          }
          Tap( selector, "okButton" );
        } );
        Click( button );
        Assert.Equal( "B, Zed", sets[1] );
        Assert.Equal( "B, Zed", field.Text );
        Assert.IsType<DuplicateNameException>( messenger.Shown.Single() );
      }
    }

    [Fact]
    public void TextSetFieldsSelectorShowsATypedNameAgainAndKeepsItOnOk() {
      var field = new TextBoxDescriptorSetField { Location = new Point( 10, 10 ) };
      var candidates = Set( "A", "B", "C", "D" );
      IDescriptorSet values = Set();
      var sets = new List<string>();
      field.Coordinator.Messenger = new RecordingMessenger();
      field.Coordinator.Proxy = new DescriptorSetProxy( v => { values = v; sets.Add( v.ToString() ); }, () => values, () => candidates );
      var button = field.Controls.Find( "multiSelectButton", true ).Single();
      using ( var form = Ui.Show( field ) ) {
        form.Location = new Point( 300, 300 );
        // All four candidates start unselected, so item 1 is B.
        WhenShown<SeparatedItemSelector>( selector => {
          Tap( selector, "unSelectListView", 1 );   // B
          Tap( selector, "selectButton" );
          Tap( selector, "addTextBox" );
          Ui.Type( "Zed" );
          Tap( selector, "addButton" );
          Tap( selector, "okButton" );
        } );
        Click( button );
        Assert.Equal( "B, Zed", sets.Single() );
        // Reopening shows the typed "Zed" again among the selected names, so OK with no change
        // commits "B, Zed" a second time.
        WhenShown<SeparatedItemSelector>( selector => Tap( selector, "okButton" ) );
        Click( button );
        Assert.Equal( new[] { "B, Zed", "B, Zed" }, sets );
        Assert.Equal( "B, Zed", field.Text );
      }
    }

    [Theory]
    [InlineData( false )]
    [InlineData( true )]
    public void TextSetFieldTakesACandidatePickedOnTheSoftKeysOrReportsItsRejection( bool reject ) {
      var field = new TextBoxDescriptorSetField { Location = new Point( 10, 10 ) };
      var panel = new SoftKeyPanel { Left = 200 };
      var candidates = Set( "A", "B", "C" );
      IDescriptorSet values = Set( "A" );
      var messenger = new RecordingMessenger();
      var error = new ArgumentException();
      field.Coordinator.Messenger = messenger;
      field.Coordinator.Itemizer = panel;
      field.Coordinator.Proxy = new DescriptorSetProxy( v => { if ( reject ) throw error; values = v; }, () => values, () => candidates );
      using ( var form = Ui.Show( field, panel ) ) {
        Click( field );
        // Clicking the field loads the candidates onto the soft-key panel in their own order.
        Assert.Equal( candidates.ToArray(), panel.Items );
        FrontPanel.PressKey( 7 );   // the third key: C
        // The key press is handled through the message loop, so messages are pumped until the pick
        // is stored or the rejection is reported.
        Assert.True( Ui.PumpUntil( () => reject ? messenger.Shown.Count > 0 : values.Count == 1 && values[0].Name == "C" ) );
        Assert.Equal( reject ? "A" : "C", field.Text );   // a rejected pick is reloaded
        // The messenger gets the very exception the setter threw, and nothing when the pick is
        // taken.
        Assert.Equal( reject ? new object[] { error } : new object[0], messenger.Shown );
      }
    }
  }
}
