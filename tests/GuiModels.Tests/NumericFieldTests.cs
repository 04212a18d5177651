/*
 * Exercises the numeric entry fields end to end. Each test joins a field's Coordinator to a
 * NumericProxy built over Model, an itemizer that records the items it is offered, and a
 * messenger, then shows the field on a form beside a plain text box. It drives the field by taps,
 * typing, keys, the wheel and the front-panel knob. The checks cover unit and prefix formatting,
 * commit on leaving or on Return, and the fallback of non-numeric text to a script setter or an
 * error. They also cover candidate lists, knob and wheel stepping, the labelled and focus-reactive
 * variants, interceptors, polarity and paste. Most tests commit by leaving, that is by tapping the
 * other box.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Agilent.BELDEREX.DataModels;
using Agilent.BELDEREX.GuiModels;
using Agilent.BELDEREX.Nls;
using KeyControl;
using Xunit;

namespace GuiModels.Tests {
  // Numeric entry fields joined to a NumericProxy as a host joins them, worked by the real mouse and keyboard.
  public class NumericFieldTests {
    // The host's value behind the proxy, with unit "V".
    class Model {
      /// <summary>
      /// Starts at 1, which every field shows as "1 V" unless a test sets another value.
      /// </summary>
      public IQualifiedDouble Value = new QualifiedDouble( 1 );
      public string Script;
      /// <summary>
      /// Counts calls to the value setter, so tests can prove a commit happened exactly once or not
      /// at all.
      /// </summary>
      public int Sets;
      public NumericProxy Proxy( bool withScript, params IQualifiedDouble[] candidates ) {
        // Without a script, the script setter and getter are passed as null; the candidates are
        // fixed when the proxy is made, and the unit is always V.
        return new NumericProxy( v => { Value = v; Sets++; }, () => Value,
          withScript ? s => Script = s : (NumericProxy.SetScriptMethod)null, withScript ? () => Script : (NumericProxy.GetScriptMethod)null,
          () => candidates, () => "V" );
      }
    }

    class Itemizer : IItemizer {
      public event EventHandler ItemSelected;
      public object[] SelectedItems { get; set; }
      public object[] Items { get; set; }
      public int CurrentPage { get; set; }
      /// <summary>
      /// Raises ItemSelected without a null check, so a coordinator must have subscribed before
      /// Select is called.
      /// </summary>
      public void Select( string item ) { SelectedItems = new object[] { item }; ItemSelected( this, EventArgs.Empty ); }
    }

    // A candidate known by a name rather than a number.
    class Named : QualifiedDouble {
      public Named() : base( 7 ) { }
      /// <summary>
      /// Found by the text MAX, while its value is 7.
      /// </summary>
      public override string ToString() { return "MAX"; }
    }

    static Form Host( Control shown, TextBoxNumericField editor, Model model, IItemizer items, IMessenger messenger ) {
      // Every host starts with the candidates 0.001 and 2, which the itemizer lists as "1 mV" and
      // "2 V"; tests that want none replace the proxy.
      editor.Coordinator.Proxy = model.Proxy( false, new QualifiedDouble( 0.001 ), new QualifiedDouble( 2 ) );
      editor.Coordinator.Itemizer = items;
      editor.Coordinator.Messenger = messenger;
      shown.Location = new Point( 10, 10 );
      var other = new TextBox { Location = new Point( 10, 100 ), Name = "other" };
      // The other box is where Leave taps, found by its name.
      return Ui.Show( other, shown );
    }

    static Form Host( TextBoxNumericField field, Model model, IItemizer items, IMessenger messenger ) {
      return Host( field, field, model, items, messenger );
    }

    // Clicks the other control; gives the focus time to move there.
    static void Leave( Form form ) {
      Ui.Tap( form.Controls["other"], new Point( 5, 5 ) );
      // Waits up to about half a second, in ten rounds of 50 ms, for the focus to reach the other
      // box.
      for ( int i = 0; i < 10 && !form.Controls["other"].Focused; i++ ) Ui.Pump( 50 );
    }

    [Fact]
    public void FieldShowsTheUnitHidesItWhileFocusedAndCommitsPrefixedInput() {
      var model = new Model();
      var items = new Itemizer();
      var field = new TextBoxNumericField();
      using ( var form = Host( field, model, items, new RecordingMessenger() ) ) {
        Assert.Equal( "1 V", field.Text );
        Ui.Tap( field, new Point( 20, 8 ) );
        Assert.Equal( "1", field.Text );
        Assert.Equal( new object[] { "1 mV", "2 V" }, items.Items );
        field.SelectAll();
        // "1.5m" means 1.5 milli, so the committed value is 0.0015 and the field shows "1.5 mV"
        // again.
        Ui.Type( "1.5m" );
        Leave( form );
        Assert.Equal( 0.0015, model.Value.Value, 12 );
        Assert.Equal( "1.5 mV", field.Text );
        // Losing the focus takes the candidates back out of the itemizer.
        Assert.Null( items.Items );
      }
    }

    [Theory]
    [InlineData( true )]
    [InlineData( false )]
    public void TextThatIsNoNumberGoesToTheScriptOrToTheMessengerAndEscBringsBackTheValue( bool withScript ) {
      var model = new Model();
      var messenger = new RecordingMessenger();
      var field = new TextBoxNumericField();
      using ( var form = Host( field, model, new Itemizer(), messenger ) ) {
        // Replaces the host's proxy with one that has no candidates, with or without the script
        // setter and getter.
        field.Coordinator.Proxy = model.Proxy( withScript );
        Ui.Tap( field, new Point( 20, 8 ) );
        field.SelectAll();
        Ui.Type( "abc" );
        Leave( form );
        if ( withScript ) {
          Assert.Equal( "abc", model.Script );
          Assert.Equal( "abc", field.Text );
          Assert.False( field.Focused );
          return;
        }
        // Without a script, the text becomes an error passed to the messenger, and the focus stays
        // in the field so the text can be corrected.
        Assert.IsType<NotNumericInputException>( messenger.Shown.First() );
        Assert.True( field.Focused );
        Ui.Key( Keys.Escape );
        Assert.Equal( "1", field.Text );
        // Escape brings back the old value's text, and nothing was ever set.
        Assert.Equal( 0, model.Sets );
      }
    }

    [Fact]
    public void ProxyFallsBackToTheScriptSetterThenToAMatchingCandidate() {
      var model = new Model();
      // With a script setter, any text goes to it.
      model.Proxy( true ).SetScript( "abc" );
      Assert.Equal( "abc", model.Script );
      var proxy = model.Proxy( false, new QualifiedDouble( 2 ), new Named() );
      proxy.SetScript( "MAX" );
      Assert.Equal( 7, model.Value.Value );
      // "2 V" is refused here, so Sets stays at the single set made by MAX.
      Assert.Throws<NotNumericInputException>( () => proxy.SetScript( "2 V" ) );
      Assert.Equal( 1, model.Sets );
    }

    [Theory]
    [InlineData( false, false, true, "1 mV,2 V" )]
    [InlineData( false, false, false, "Cut,Copy,Paste" )]
    [InlineData( false, true, false, "Cut,Copy,Paste,Select All" )]
    [InlineData( true, false, true, "Copy" )]
    public void FocusOffersTheCandidatesOrTheEditCommands( bool readOnly, bool editSelectAll, bool candidates, string offered ) {
      var model = new Model();
      var items = new Itemizer();
      var field = new TextBoxNumericField { ReadOnly = readOnly };
      using ( var form = Host( field, model, items, new RecordingMessenger() ) ) {
        if ( !candidates ) field.Coordinator.Proxy = model.Proxy( false );
        field.Coordinator.IsEditSelectAll = editSelectAll;
        field.Focus();
        Ui.Pump( 50 );
        Assert.Equal( offered, string.Join( ",", items.Items ) );
        // A read-only field keeps its unit when focused; an editable one drops it.
        Assert.Equal( readOnly ? "1 V" : "1", field.Text );
      }
    }

    [Theory]
    [InlineData( TextFieldApplyBehavior.FocusNext )]
    [InlineData( TextFieldApplyBehavior.Stay )]
    public void ReturnAppliesAndMovesOnOrStays( TextFieldApplyBehavior behavior ) {
      var model = new Model();
      var field = new TextBoxNumericField { ApplyBehavior = behavior };
      using ( var form = Host( field, model, new Itemizer(), new RecordingMessenger() ) ) {
        Ui.Tap( field, new Point( 20, 8 ) );
        field.SelectAll();
        Ui.Type( "2k" );
        Ui.Key( Keys.Return );

        Assert.Equal( 2000, model.Value.Value );
        Assert.Equal( behavior == TextFieldApplyBehavior.Stay, field.Focused );
        // With FocusNext the field loses the focus and shows "2 kV"; with Stay it keeps the focus
        // and shows "2 k" without the unit.
        Assert.Equal( behavior == TextFieldApplyBehavior.Stay ? "2 k" : "2 kV", field.Text );
      }
    }

    [Fact]
    public void KnobStepsThreeDigitsLinearlyAndATypedValueByOneTwoFiveDecades() {
      var model = new Model { Value = new QualifiedDouble( 1234, 16, 0, new ValidValidityQualifier() ) };
      var field = new TextBoxNumericField();
      using ( var form = Host( field, model, new Itemizer(), new RecordingMessenger() ) ) {
        Ui.Tap( field, new Point( 20, 8 ) );
        // One detent on 1234 gives 1240, a step in the third significant digit.
        FrontPanel.TurnKnob( 1 );
        Assert.True( Ui.PumpUntil( () => field.Text == "1.24 k" ) );
        Assert.Equal( 1240, model.Value.Value );
        field.SelectAll();
        Ui.Type( "2" );
        // Once a value is typed, the knob steps along 1-2-5: the typed 2 goes up one detent to 5,
        // and this commits even though Return was never pressed.
        FrontPanel.TurnKnob( 1 );
        Assert.True( Ui.PumpUntil( () => model.Value.Value == 5 ) );
        Assert.Equal( "5", field.Text );
      }
    }

    [Theory]
    [InlineData( "1", 3, 10 )]
    [InlineData( "10", -2, 2 )]
    public void KnobTurnOfSeveralDetentsMakesAsManyOneTwoFiveSteps( string typed, int detents, double stepped ) {
      var model = new Model { Value = new QualifiedDouble( 3 ) };
      var field = new TextBoxNumericField();
      using ( var form = Host( field, model, new Itemizer(), new RecordingMessenger() ) ) {
        Ui.Tap( field, new Point( 20, 8 ) );
        field.SelectAll();
        Ui.Type( typed );
        Ui.Key( Keys.Return );
        // Tapping again makes sure the field has the focus after Return.
        Ui.Tap( field, new Point( 20, 8 ) );
        // Three detents from 1 go 2, 5, 10; two detents back from 10 go 5, 2.
        FrontPanel.TurnKnob( detents );
        Assert.True( Ui.PumpUntil( () => model.Value.Value == stepped ), model.Value.Value.ToString() );
      }
    }

    [Fact]
    public void WheelNotchesOfOneStoragePeriodMakeOneStep() {
      var model = new Model { Value = new QualifiedDouble( 1234, 16, 0, new ValidValidityQualifier() ) };
      var field = new TextBoxNumericField();
      using ( var form = Host( field, model, new Itemizer(), new RecordingMessenger() ) ) {
        field.Coordinator.MouseWheelStepStorage = new MouseWheelStepStorage( 300 );
        Ui.Tap( field, new Point( 20, 8 ) );
        int sets = model.Sets;
        // Three notches in one burst must give a single set; the 400 ms pump after the first set
        // waits past the period to show that no second set follows.
        Ui.Wheel( field, new Point( 20, 8 ), 3 );
        Assert.True( Ui.PumpUntil( () => model.Sets > sets ) );
        Ui.Pump( 400 );
        Assert.Equal( sets + 1, model.Sets );
        Assert.Equal( 1260, model.Value.Value );
      }
    }

    class AtMostTen : IValidityQualifier {
      /// <summary>
      /// Valid up to and including 10, so a value of 10 cannot step up.
      /// </summary>
      public bool IsValid( double value ) { return value <= 10; }
    }

    // The step past the range beeps (kernel32 Beep, stubs/WinApi under Mono) and shows no error.
    [Fact]
    public void WheelStepPastTheRangeLeavesTheValueAndShowsNoError() {
      var model = new Model { Value = new QualifiedDouble( 10, 16, 1, new AtMostTen() ) };
      var field = new TextBoxNumericField();
      var messenger = new RecordingMessenger();
      using ( var form = Host( field, model, new Itemizer(), messenger ) ) {
        Ui.Tap( field, new Point( 20, 8 ) );
        Ui.Wheel( field, new Point( 20, 8 ), 1 );
        Ui.Pump( 400 );
        Assert.Equal( 10, model.Value.Value );
        Assert.Empty( messenger.Shown );
      }
    }

    [Fact]
    public void FieldFormatsWithoutParentOrHandle() {
      var model = new Model();
      // The object initializer sets Proxy on the existing Coordinator instead of replacing the
      // Coordinator.
      var field = new TextBoxNumericField { Coordinator = { Proxy = model.Proxy( false ) } };
      field.Text = "0.0015";
      // ValidateField parses "0.0015" and rewrites the text in prefix form, although no handle was
      // ever created.
      field.Coordinator.ValidateField();
      Assert.Equal( "1.5 mV", field.Text );
      Assert.False( field.IsHandleCreated );
    }

    [Fact]
    public void ReadonlyFieldShowsValuePrefixAndUnitAndFollowsAssertValueChange() {
      var model = new Model { Value = new QualifiedDouble( 0.0025 ) };
      var top = new TopLabeledTextReadonlyNumericField();
      var proxy = model.Proxy( false );
      top.Field.Coordinator.Proxy = proxy;
      using ( var form = Ui.Show( top ) ) {
        Assert.Equal( "2.5 mV", top.Field.Text );
        model.Value = new QualifiedDouble( 3000 );
        ( (INumericProxyManip)proxy ).AssertValueChange();
        Assert.Equal( "3 kV", top.Field.Text );
      }
    }

    [Theory]
    [InlineData( typeof( TopLabeledTextBoxNumericField ) )]
    [InlineData( typeof( LeftLabeledTextBoxNumericField ) )]
    [InlineData( typeof( FocusReactiveTextBoxNumericField ) )]
    [InlineData( typeof( FocusReactiveIconicTextBoxNumericField ) )]
    [InlineData( typeof( TopLabeledFocusReactiveTextBoxNumericField ) )]
    public void LabeledFieldsMirrorTheValueSwapTheEditorInAndCommitOnLeaving( Type type ) {
      var model = new Model();
      var shown = (Control)Activator.CreateInstance( type );
      var top = shown as TopLabeledFocusReactiveTextBoxNumericField;
      var reactive = top != null ? top.FocusReactiveField : shown as FocusReactiveTextBoxNumericField;
      // Each type exposes its editor in its own way: the top-labelled reactive field through
      // FocusReactiveField, reactive fields through FocusedField, and the others through a Field
      // property read by reflection.
      var editor = reactive != null ? reactive.FocusedField : (TextBoxNumericField)type.GetProperty( "Field" ).GetValue( shown );
      using ( var form = Host( shown, editor, model, new Itemizer(), new RecordingMessenger() ) ) {
        if ( reactive != null ) {
          Assert.Equal( "1 V", reactive.UnfocusedLabel.Text );
          // While unfocused, the reactive field keeps its editor moved off to the left, out of
          // view, and shows its label instead.
          Assert.True( editor.Right <= 0 );
          Ui.Tap( reactive.UnfocusedLabel, new Point( 5, 5 ) );
          // The tap on the label moves the editor to the origin of its parent and focuses it.
          Assert.Equal( Point.Empty, editor.Location );
          Assert.True( editor.Focused );
        }
        Ui.Tap( editor, new Point( 30, 8 ) ); // the pointer moves onto the editor, as a user's does
        Assert.True( editor.Focused );
        editor.SelectAll();
        Ui.Type( "2" );
        Leave( form );
        Assert.Equal( 2, model.Value.Value );
        Assert.Equal( "2 V", editor.Text );
        if ( reactive != null ) {
          Assert.Equal( "2 V", reactive.UnfocusedLabel.Text );
          Assert.True( editor.Right <= 0 );
        }
      }
    }

    [Fact]
    public void FocusReactiveFieldSetsOncePerCommitAndNotWhenTheFocusOnlyPassesThrough() {
      var model = new Model();
      var shown = new FocusReactiveTextBoxNumericField();
      var editor = shown.FocusedField;
      using ( var form = Host( shown, editor, model, new Itemizer(), new RecordingMessenger() ) ) {
        Ui.Tap( shown.UnfocusedLabel, new Point( 5, 5 ) );
        Ui.Tap( editor, new Point( 30, 8 ) );   // the pointer moves onto the editor, as a user's does
        editor.SelectAll();
        Ui.Type( "5" );
        Ui.Key( Keys.Return );
        // Return commits 5 and, with the default apply behaviour, moves the focus away.
        Assert.True( Ui.PumpUntil( () => !editor.Focused ) );
        // Passing through the field again and leaving without typing must not set a second time,
        // so Sets stays at 1.
        Ui.Tap( shown.UnfocusedLabel, new Point( 5, 5 ) );
        Leave( form );
        Assert.Equal( 5, model.Value.Value );
        Assert.Equal( 1, model.Sets );
      }
    }

    // Logs each text it is handed into the list, and rewrites a typed 3 to 7.
    class Rewriter : INumericTextFieldInterceptor {
      public System.Collections.Generic.List<object> Log;
      public void Intercept( string sourceText, string destinationText, bool fieldFocused, string valueText, double value, ITextField target ) {
        Log.Add( destinationText );
        // Because Intercept rewrites target.Text here, the field judges and commits 7, not 3.
        if ( destinationText == "3" ) target.Text = "7";
      }
    }

    [Fact]
    public void InterceptorRewritesTheTypedTextBeforeItIsJudgedAndCommitted() {
      var model = new Model();
      var messenger = new RecordingMessenger();
      var field = new TextBoxNumericField();
      using ( var form = Host( field, model, new Itemizer(), messenger ) ) {
        // The interceptor logs into the messenger's list, so typed texts and shown errors land in
        // one ordered log.
        field.Coordinator.Interceptor = new Rewriter { Log = messenger.Shown };
        foreach ( var typed in new[] { "3", "abc" } ) {
          Ui.Tap( field, new Point( 20, 8 ) );
          field.SelectAll();
          Ui.Type( typed );
          Ui.Key( Keys.Return );
          // Waits until this round's text has been logged and the focus has left the field.
          Ui.PumpUntil( () => messenger.Shown.Contains( typed ) && !field.Focused );
          if ( typed == "3" ) Assert.Equal( "7 V", field.Text );
        }
        Assert.Equal( 7, model.Value.Value );
        Assert.Equal( 1, model.Sets );
        // The error shown after "abc" was logged must be a NotNumericInputException, which proves
        // the interceptor ran before the text was judged.
        Assert.IsType<NotNumericInputException>( messenger.Shown.Skip( messenger.Shown.IndexOf( "abc" ) ).OfType<Exception>().First() );
      }
    }

    class Polarity : IPolarityProxy {
      public int LimitationByPolarity { get; set; }
    }

    [Fact]
    public void PolarityClicksCycleTheLimitationAndRaisePolarityChanged() {
      var field = new TopLabeledFocusReactiveTextBoxNumericPolarityField();
      var polarity = new Polarity();
      field.PolarityCoordinator.Proxy = polarity;
      var seen = new System.Collections.Generic.List<int>();
      field.PolarityCoordinator.PolarityChanged += ( s, e ) => seen.Add( polarity.LimitationByPolarity );
      using ( var form = Ui.Show( field ) ) {
        var button = field.Controls.Find( "buttonPolarity", true ).Single();
        // Three taps cycle the limitation 0 → 1 → 2 → 0; each tap point is 5 pixels lower than the
        // last, at x 14, to the right of the label that covers the button.
        for ( int i = 0; i < 3; i++ ) Ui.Tap( button, new Point( 14, 3 + 5 * i ) ); // the label covers the button's left part
        Assert.Equal( new[] { 1, 2, 0 }, seen );
      }
    }

    [Fact]
    public void ValidationCanBeTakenOffLeavingAndRunOnDemand() {
      var model = new Model();
      var messenger = new RecordingMessenger();
      var field = new TextBoxNumericField();
      bool? cancel = null;
      field.Validating += ( s, e ) => cancel = e.Cancel;
      using ( var form = Host( field, model, new Itemizer(), messenger ) ) {
        // With validation taken off, leaving with "abc" neither keeps the focus nor raises
        // Validating.
        field.UnValidatingEvent();
        Ui.Tap( field, new Point( 20, 8 ) );
        field.SelectAll();
        Ui.Type( "abc" );
        Leave( form );
        Assert.False( field.Focused );
        Assert.Null( cancel );
        // ValidatingEvent runs validation on demand, and the bad text makes it cancel.
        field.ValidatingEvent();
        Assert.True( cancel );
      }
    }

    [Fact]
    public void PasteFromTheItemizerRunsThePasteProcessWhenSet() {
      var items = new Itemizer();
      var field = new TextBoxNumericField();
      int pasted = 0;
      // Choosing Paste in the itemizer must call PasteProcess exactly once.
      field.PasteProcess = () => pasted++;
      using ( var form = Host( field, new Model(), items, new RecordingMessenger() ) ) {
        // A proxy without candidates makes the focus offer the edit commands, Paste among them.
        field.Coordinator.Proxy = new Model().Proxy( false );
        field.Focus();
        Ui.Pump( 50 );
        items.Select( "Paste" );
        Assert.Equal( 1, pasted );
      }
    }
  }
}
