/*
 * Tests the string fields joined to a StringProxy or StringReadProxy through their coordinator, as
 * a host joins them, and worked by real mouse, keyboard and front-panel key presses. Model stands
 * in for the host's string: its setter records every text, can throw a set error, and stores upper
 * case, so the field's reloaded text shows that the reload came from the proxy. Host puts an
 * "other" text box first so a test can leave the field by clicking it. The tests cover the combo
 * box, text box, label and focus-reactive fields, candidates and edit commands on the soft-key
 * panel, rejected text, the keypad button and ActiveControlValidater.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Runtime.InteropServices;
using System.Threading.Tasks;
using System.Windows.Forms;
using Agilent.BELDEREX.GuiModels;
using Agilent.BELDEREX.Nls;
using KeyControl;
using Xunit;
using Pad = Agilent.BELDEREX.GuiModels.NumericKeyPad;

namespace GuiModels.Tests {
  public class StringFieldTests {
    [Fact]
    public void ComboBoxStringFieldTakesCandidatesAndSendsPickOrTypedText() {
      string value = "one";
      // The proxy's lambdas capture these locals, so reassigning candidates later changes what the
      // proxy returns.
      string[] candidates = { "one", "two", "three" };
      var set = new List<string>();
      var field = new ComboBoxStringField { Bounds = new Rectangle( 10, 10, 120, 22 ) };
      var other = new TextBox { Bounds = new Rectangle( 10, 40, 80, 20 ) };
      var panel = new SoftKeyPanel { Left = 200 };
      field.Coordinator.Messenger = new RecordingMessenger();
      field.Coordinator.Itemizer = panel;
      // The setter records each text and stores it, so the getter reflects the last set.
      var proxy = new StringProxy( t => { set.Add( t ); value = t; }, () => value, null, null, () => candidates );
      field.Coordinator.Proxy = proxy;
      using ( var form = Ui.Show( other, field, panel ) ) {
        Assert.Equal( candidates, field.Items );
        Assert.Equal( "one", field.Text );
        Click( field );
        Assert.Equal( candidates, panel.Items );
        FrontPanel.PressKey( 8 );   // the second soft key from the top
        // The pick reaches the setter asynchronously, so the test waits for it rather than
        // checking at once.
        Assert.True( Ui.PumpUntil( () => set.Count == 1 ) );
        Assert.Equal( "two", field.Text );
        candidates = new[] { "four", "five" };
        ( (IStringProxyManip)proxy ).AssertCandidatesChange();
        Assert.Equal( candidates, field.Items );
        Assert.Equal( candidates, panel.Items );
        Ui.Type( "Six" );
        Click( other );   // Mono's combo box keeps Tab, so the user leaves by mouse
        // The pick and the typed text each reached the setter once, in that order.
        Assert.Equal( new[] { "two", "Six" }, set );
      }
    }

    [Fact]
    public void ComboBoxStringFieldReturnCommitsTheTypedTextAndMovesOn() {
      var set = new List<string>();
      var field = new ComboBoxStringField { Bounds = new Rectangle( 10, 10, 120, 22 ) };
      var other = new TextBox { Bounds = new Rectangle( 10, 40, 80, 20 ) };
      field.Coordinator.Messenger = new RecordingMessenger();
      field.Coordinator.Proxy = new StringProxy( t => set.Add( t ), () => "Volt", null, null, () => new[] { "Volt", "Ampere", "Ohm", "Watt" } );
      using ( var form = Ui.Show( field, other ) ) {
        Click( field );
        // The typed text replaces the whole shown value: the setter gets "Henry" and not text
        // joined to "Volt".
        field.Highlight();
        Ui.Type( "Henry" );
        Ui.Key( Keys.Return );
        // Return both commits the text and moves the focus on to the next control.
        Assert.True( Ui.PumpUntil( () => other.Focused ) );
        Assert.Equal( new[] { "Henry" }, set );
      }
    }

    [Fact]
    public void LabelFieldsShowTheReadProxyAndFollowItsChanges() {
      string value = "idle";
      var proxy = new StringReadProxy( () => value );
      var label = new LabelStringField { Location = new Point( 10, 10 ) };
      var reactive = new FocusReactiveLabelStringField { Location = new Point( 10, 40 ) };
      label.Coordinator.Proxy = proxy;
      // Only the editor has the proxy; the unfocused label is expected to mirror what the editor
      // loads.
      reactive.FocusedField.Coordinator.Proxy = proxy;
      using ( var form = Ui.Show( label, reactive ) ) {
        Assert.Equal( "idle", label.Controls[0].Text );
        Assert.Equal( "idle", reactive.UnfocusedLabel.Text );
        value = "running";
        var change = Task.Run( () => ( (IStringReadProxyManip)proxy ).AssertValueChange() );   // from a worker thread
        Assert.True( Ui.PumpUntil( () => change.IsCompleted ) );
        // The change notice from another thread still updates the field and its label once the UI
        // loop has run.
        Assert.Equal( "running", label.Text );
        Assert.Equal( "running", label.Controls[0].Text );
        Assert.Equal( "running", reactive.UnfocusedLabel.Text );
      }
    }

    // The host's string: the setter keeps it in upper case, so a reload shows, or throws Error.
    class Model {
      public string Value = "one";
      public string[] Candidates = { };
      public Exception Error;
      public readonly List<string> Sets = new List<string>();
      public StringProxy Proxy() {
        // Sets records a text before any throw, so refused texts are counted as well. Value
        // changes only when no Error is set.
        return new StringProxy( t => { Sets.Add( t ); if ( Error != null ) throw Error; Value = t.ToUpper(); }, () => Value, null, null, () => Candidates );
      }
    }

    // Shows the controls after a text box "other" (focused first) to leave by.
    static Form Host( IStringTextFieldCoordinator coordinator, Model model, IMessenger messenger, IItemizer items, params Control[] shown ) {
      coordinator.Proxy = model.Proxy();
      // Without a messenger given, a RecordingMessenger is used, so errors are not shown to a
      // user.
      coordinator.Messenger = messenger ?? new RecordingMessenger();
      coordinator.Itemizer = items;   // null keeps the field's own
      // Only the first shown control is placed; "other" sits below at y = 150.
      shown[0].Location = new Point( 10, 10 );
      return Ui.Show( new[] { new TextBox { Bounds = new Rectangle( 10, 150, 80, 20 ), Name = "other" } }.Concat( shown ).ToArray() );
    }

    static void Edit( Control field, string text ) {
      Click( field );
      ( (TextBoxField)field ).SelectAll();
      Ui.Type( text );
    }

    [Theory]
    [InlineData( true )]
    [InlineData( false )]
    public void TextBoxFieldCommitsOnLeavingOrValidateFieldAndReloadsFromTheProxy( bool leave ) {
      var model = new Model();
      var field = new TextBoxStringField();
      int changed = 0;
      field.Coordinator.ValueChanged += ( s, e ) => changed++;
      using ( var form = Host( field.Coordinator, model, null, null, field ) ) {
        Assert.Equal( "one", field.Text );
        Edit( field, "two" );
        // Both ways must commit: losing the focus, and a direct ValidateField.
        if ( leave ) Click( form.Controls["other"] ); else field.Coordinator.ValidateField();
        Assert.Equal( new[] { "two" }, model.Sets );
        // The field shows the proxy's reloaded "TWO" and not the "two" that was typed.
        Assert.Equal( "TWO", field.Text );
        Assert.Equal( 1, changed );
        field.Coordinator.ValidateField();   // the text is the one loaded: nothing to send
        Assert.Single( model.Sets );
      }
    }

    [Theory]
    [InlineData( typeof( NlsException ) )]
    [InlineData( typeof( ArgumentException ) )]
    public void RejectedTextKeepsTheFocusReportsTheErrorAndEscBringsBackTheValue( Type error ) {
      // Both an NlsException and an ArgumentException from the setter count as a refusal.
      var model = new Model { Error = (Exception)Activator.CreateInstance( error ) };
      var messenger = new RecordingMessenger();
      var field = new TextBoxStringField();
      using ( var form = Host( field.Coordinator, model, messenger, null, field ) ) {
        Edit( field, "bad" );
        Click( form.Controls["other"] );
        // The refused text keeps the focus on the field instead of letting it move to "other".
        Assert.True( field.Focused );
        Assert.NotEmpty( messenger.Shown );   // on the focus coming back; Mono may retry it
        Assert.All( messenger.Shown, m => Assert.Same( model.Error, m ) );
        Click( field, 20, 8 );   // keys go to the window under the pointer
        Ui.Key( Keys.Escape );
        // The setter threw before assigning, so Esc reloads the unchanged "one".
        Assert.Equal( "one", field.Text );
      }
    }

    [Fact]
    public void TextBoxFieldPutsTheCandidatesOnTheSoftKeysAndAppliesAPickedOne() {
      var model = new Model { Candidates = new[] { "alpha", "beta" } };
      var panel = new SoftKeyPanel { Left = 200 };
      var field = new TextBoxStringField();
      using ( var form = Host( field.Coordinator, model, null, panel, field, panel ) ) {
        Click( field );
        Assert.Equal( model.Candidates, panel.Items );
        // The second soft key picks the second candidate.
        FrontPanel.PressKey( 8 );
        Assert.True( Ui.PumpUntil( () => model.Sets.Count == 1 ) );
        Assert.Equal( "beta", model.Sets[0] );
        // The pick is sent as typed and then reloaded in upper case.
        Assert.Equal( "BETA", field.Text );
      }
    }

    [Theory]
    [InlineData( false, "Cut,Copy,Paste,Clear,Select All" )]
    [InlineData( true, "Copy,Select All" )]
    public void WithoutCandidatesTheEditCommandsAreOfferedAndClearEmpties( bool readOnly, string offered ) {
      var panel = new SoftKeyPanel { Left = 200 };
      var field = new TextBoxStringField { ReadOnly = readOnly };
      using ( var form = Host( field.Coordinator, new Model(), null, panel, field, panel ) ) {
        Click( field );
        // With no candidates the panel lists edit commands; read-only drops Cut, Paste and Clear.
        Assert.Equal( offered, string.Join( ",", panel.Items ) );
        if ( readOnly ) return;
        // In the writable list the fourth command is Clear.
        FrontPanel.PressKey( 6 );   // the fourth key
        Assert.True( Ui.PumpUntil( () => field.Text == "" ) );
      }
    }

    [Fact]
    public void KeypadButtonOpensTheKeypadAndItsEnterCommits() {
      var model = new Model();
      var field = new TextBoxStringFieldWithKeypad();
      using ( var pad = new Pad() )
      using ( var form = Host( field.Coordinator, model, null, null, field ) ) {
        field.Coordinator.SetKeypad( pad );
        Ui.WhenShown( pad, () => {
          foreach ( var code in new[] { "1", "2", "{ENTER}" } ) {
            // Only ClickButtons are looked up here, each by its KeyCode.
            var key = pad.Controls.OfType<Pad.ClickButton>().Single( k => k.KeyCode == code );
            Ui.Click( key.PointToScreen( new Point( key.Width / 2, key.Height / 2 ) ) );
          }
        } );
        Ui.Tap( field.Controls.Find( "keypadButton", true ).Single(), new Point( 8, 9 ) );
        Assert.True( Ui.PumpUntil( () => model.Sets.Count == 1 ) );
        // The keys 1 and 2 commit "12", which the upper-casing setter leaves unchanged.
        Assert.Equal( "12", model.Sets[0] );
        Assert.Equal( "12", field.Text );
      }
    }

    [Theory]
    [InlineData( typeof( FocusReactiveTextBoxStringField ) )]
    [InlineData( typeof( FocusReactiveIconicTextBoxStringField ) )]
    public void FocusReactiveFieldMirrorsTheValueAndEditsThroughItsTextBoxField( Type type ) {
      var model = new Model();
      var reactive = (FocusReactiveTextBoxStringField)Activator.CreateInstance( type );
      var field = reactive.FocusedField;
      using ( var form = Host( field.Coordinator, model, null, null, reactive ) ) {
        Assert.Equal( "one", reactive.UnfocusedLabel.Text );
        Click( reactive.UnfocusedLabel );
        Assert.True( field.Focused );
        // Once focused, the editor sits at the reactive control's top left corner.
        Assert.Equal( Point.Empty, field.Location );
        Edit( field, "two" );
        Click( form.Controls["other"] );
        Assert.Equal( new[] { "two" }, model.Sets );
        Assert.Equal( "TWO", reactive.UnfocusedLabel.Text );
        // After leaving, the editor has moved out of view to the left.
        Assert.True( field.Right <= 0 );
      }
    }

    // A host pins the editor in view while building its form, before any handle exists.
    [Fact]
    public void FrozenFocusedFieldShowsItsEditorFromTheStart() {
      var model = new Model();
      var reactive = new FocusReactiveTextBoxStringField { FocusReactive = FocusReactiveControl.FocusReactiveStyle.FrozenFocused };
      var field = reactive.FocusedField;
      using ( var form = Host( field.Coordinator, model, null, null, reactive ) ) {
        Assert.Equal( Point.Empty, field.Location );
        Edit( field, "two" );
        Click( form.Controls["other"] );
        Assert.Equal( new[] { "two" }, model.Sets );
        // Frozen, the editor stays in place even after the focus has left.
        Assert.Equal( Point.Empty, field.Location );
      }
    }

    // The host's menu command (Save, Run...) validates the field being edited, which keeps the focus.
    [Theory]
    [InlineData( false )]
    [InlineData( true )]
    public void ActiveControlValidaterCommitsTheFieldBeingEdited( bool inUserControl ) {
      var model = new Model();
      var field = new TextBoxStringField();
      // In the UserControl case the form's ActiveControl is the UserControl, so Validate must
      // reach the field nested inside it.
      var shown = inUserControl ? new UserControl { Size = new Size( 150, 30 ) } : (Control)field;
      if ( inUserControl ) shown.Controls.Add( field );
      using ( var form = Host( field.Coordinator, model, null, null, shown ) ) {
        Edit( field, "two" );
        Assert.Same( shown, form.ActiveControl );
        // Validate commits while the focus stays in the field.
        ActiveControlValidater.Validate( form );
        Assert.Equal( new[] { "two" }, model.Sets );
        Assert.Equal( "TWO", field.Text );
      }
    }

    /// <summary>
    /// The default point (5, 5) is near the control's top left corner, and every tap is followed by
    /// Ui.Pump( 100 ).
    /// </summary>
    internal static void Click( Control control, int x = 5, int y = 5 ) {
      Ui.Tap( control, new Point( x, y ) );
      Ui.Pump( 100 );
    }
  }
}
