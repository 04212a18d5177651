/*
 * Checks how MessageDialog and DefaultMessenger show errors by letting them open their real modal
 * windows while a WinForms timer finds and answers those windows. In Answer, show blocks in a
 * modal loop and the timer keeps ticking inside it. Each answer closes the window it found, so
 * show can return. Boxes reads each message box's caption and body, Shown catches the one
 * DefaultMessengerForm, and All walks a control tree to reach the save dialog's inner controls.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Agilent.BELDEREX.GuiModels;
using Agilent.BELDEREX.Nls;
using Xunit;

namespace GuiModels.Tests {
  public class MessengerTests {
    static readonly string nl = Environment.NewLine;

    // Runs show() while a timer answers each open form that find() picks: answer(form) records it and closes it.
    static void Answer( Action show, Func<Form, bool> find, Action<Form> answer ) {
      // The timer ticks on this thread's message loop, which the modal show keeps running;
      // disposing it afterwards stops any further answers.
      using( var timer = new Timer { Interval = 100 } ) {
        timer.Tick += ( s, e ) => {
          var f = Application.OpenForms.Cast<Form>().FirstOrDefault( x => x.Visible && find( x ) );
          if( f != null ) answer( f );
        };
        timer.Start();
        show();
      }
    }

    // Caption and text of each message box shown by show(), answered with OK.
    static List<string> Boxes( Action show ) {
      var seen = new List<string>();
      Answer( show, f => f.GetType().Name == "MessageBoxForm", f => {
        // The body comes from the form's non-public msgbox_text field by reflection; caption and
        // body are joined with a bar into one string per box.
        seen.Add( f.Text + "|" + f.GetType().GetField( "msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance ).GetValue( f ) );
        f.Close();
      } );
      return seen;
    }

    [Fact]
    public void MessageDialogShowsAnNlsExceptionUnderItsId() {
      var seen = Boxes( () => new MessageDialog().Notify( new NotNumericInputException() ) );
      Assert.Equal( new[] { "Message ID: 1001|Message ID: 1001" + nl + "The input is not a number." }, seen );
    }

    [Fact]
    public void MessageDialogBuildsEachOverloadsTextAndSkipsEmptyText() {
      var d = new MessageDialog();
      var outer = new InvalidOperationException( "outer", new Exception( "inner" ) );
      var seen = Boxes( () => {
        d.Notify( new NlsMessage( "Row {0} is lost", 3 ) );
        d.Notify( outer );
        d.Notify( new ApplicationException( "app", new Exception( "cause" ) ) );
        d.Notify( "" );
        d.Notify( new ApplicationException( "" ) );
      } );
      // Five notifications give only three boxes: the empty string and the exception with an empty
      // message show nothing.
      Assert.Equal( 3, seen.Count );
      Assert.Equal( "Message ID: not assigned|Row 3 is lost", seen[0] );
      Assert.StartsWith( "|outer" + nl + "***", seen[1] );
      // The second box ends with a dash rule and then the whole exception's ToString, after the
      // message line and the star rule.
      Assert.EndsWith( "-----" + nl + outer, seen[1] );
      Assert.Equal( "|app" + nl + "***********************************************" + nl + "cause", seen[2] );
    }

    static DefaultMessengerForm Shown( DefaultMessenger m, Action<DefaultMessengerForm> answer ) {
      DefaultMessengerForm shown = null;
      Answer( () => m.Notify( new Exception( "outer", new Exception( "inner" ) ) ), f => f is DefaultMessengerForm, f => {
        if( shown != null ) return; // a tick inside answer()
        shown = (DefaultMessengerForm)f;
        answer( shown );
        // Closing the messenger ends its display, so Notify, and with it Answer, returns.
        m.Close();
      } );
      return shown;
    }

    [Fact]
    public void DefaultMessengerShowsAnErrorWithItsDetailsUntilReset() {
      var m = new DefaultMessenger( null, true );
      bool errorWhileShown = false;
      // ShowError is captured while the form is still open, to show that it is already set before
      // the form goes away.
      var form = Shown( m, f => errorWhileShown = m.ShowError );
      Assert.Equal( "Error", form.Text );
      Assert.Equal( "outer", form.Message );
      Assert.StartsWith( "inner" + "\r\n\r\n-----", form.MessageDetails );
      Assert.Contains( "System.Exception: outer", form.MessageDetails );
      Assert.True( errorWhileShown && m.ShowError );
      m.ResetError();
      Assert.False( m.ShowError );
      form.Dispose();
    }

    [Fact]
    public void DefaultMessengerShowsNothingWhenDisabledOrForAnEmptyMessage() {
      var m = new DefaultMessenger( null, false );
      bool shown = false;
      // While disabled, the first Notify shows nothing; after enabling, the second still shows
      // nothing because the exception's message is empty.
      Answer( () => { m.Notify( "text" ); m.Enabled = true; m.Notify( new Exception( "" ) ); },
        f => f is DefaultMessengerForm, f => { shown = true; m.Close(); } );
      Assert.False( shown || m.ShowError );
    }

    [Fact]
    public void GenerateErrorReportSavesTheMessageAndThePlatform() {
      var path = Path.Combine( Path.GetTempPath(), "report-" + Guid.NewGuid() + ".txt" );
      var m = new DefaultMessenger( null, true );
      var form = Shown( m, f => {
        // The save dialog opens from the click; a second timer types the path and presses Save.
        Answer( () => {
          // Mono 6.8's shell execute never runs xdg-open, so opening the saved report fails there.
          try { ((Button)f.Controls.Find( "generateButton", true )[0]).PerformClick(); } catch( System.ComponentModel.Win32Exception ) {}
        },
          d => d.Text == "Generate Error Report", d => {
            // The file name box is the combo box whose default text starts with the report prefix;
            // replacing that text sends the report to a temporary path.
            All( d ).OfType<ComboBox>().First( c => c.Text.StartsWith( "EasyEXPERT_Error_Report_" ) ).Text = path;
            // Button texts may carry an & mnemonic marker, so it is removed before comparing.
            All( d ).OfType<Button>().First( b => b.Text.Replace( "&", "" ) == "Save" ).PerformClick();
          } );
      } );
      var report = File.ReadAllText( path );
      File.Delete( path );
      form.Dispose();
      Assert.Contains( " * Caption:Error", report );
      Assert.Contains( " * Message: outer", report );
      Assert.Contains( "inner", report );
      Assert.Contains( " * OS: " + Environment.OSVersion, report );
      Assert.Contains( " * Machine: " + Environment.MachineName, report );
    }

    [Fact]
    public void DetailsShowsTheWholeGenerateButtonAndItsClickOpensTheSaveDialog() {
      var m = new DefaultMessenger( null, true );
      bool saving = false;
      var form = Shown( m, f => {
        // Details is pressed first so that the Generate button is shown; the later press at x 86
        // checks that its right part can be reached too.
        Ui.Tap( f.Controls.Find( "detailsButton", true )[0], new Point( 40, 12 ) );
        Answer( () => Ui.Tap( f.Controls.Find( "generateButton", true )[0], new Point( 86, 12 ) ),
          d => d.Text == "Generate Error Report", d => { saving = true; d.Close(); } );
      } );
      form.Dispose();
      Assert.True( saving );
    }

    static IEnumerable<Control> All( Control c ) {
      // Depth first, with each control listed before its children, because a control's Controls
      // holds only its direct children.
      return c.Controls.Cast<Control>().SelectMany( x => new[] { x }.Concat( All( x ) ) );
    }
  }
}
