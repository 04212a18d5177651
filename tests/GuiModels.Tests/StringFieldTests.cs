using System;
using System.Collections.Generic;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Threading.Tasks;
using System.Windows.Forms;
using Agilent.BELDEREX.GuiModels;
using Agilent.BELDEREX.Nls;
using KeyControl;
using Xunit;

namespace GuiModels.Tests {
  public class StringFieldTests {
    // Real key presses through XTest, to the window that has the X input focus.
    internal static class Keyboard {
      [DllImport( "libX11.so.6" )] static extern IntPtr XOpenDisplay( IntPtr name );
      [DllImport( "libX11.so.6" )] static extern byte XKeysymToKeycode( IntPtr display, ulong keysym );
      [DllImport( "libX11.so.6" )] static extern int XFlush( IntPtr display );
      [DllImport( "libXtst.so.6" )] static extern int XTestFakeKeyEvent( IntPtr display, uint keycode, bool press, ulong delay );
      static readonly IntPtr display = XOpenDisplay( IntPtr.Zero );

      static void Press( ulong keysym, bool shift ) {
        uint shiftKey = XKeysymToKeycode( display, 0xffe1 ), key = XKeysymToKeycode( display, keysym );
        if ( shift ) XTestFakeKeyEvent( display, shiftKey, true, 0 );
        XTestFakeKeyEvent( display, key, true, 0 );
        XTestFakeKeyEvent( display, key, false, 0 );
        if ( shift ) XTestFakeKeyEvent( display, shiftKey, false, 0 );
        XFlush( display );
        Ui.Pump( 30 );
      }

      public static void Type( string text ) {
        foreach ( char c in text ) Press( char.ToLowerInvariant( c ), char.IsUpper( c ) );
      }
    }

    // Records what the coordinators ask it to show.
    internal class RecordingMessenger : IMessenger {
      public readonly List<object> Shown = new List<object>();
      public void Notify( string message ) { Shown.Add( message ); }
      public void Notify( string message, string caption ) { Shown.Add( message ); }
      public void Notify( Exception exception ) { Shown.Add( exception ); }
      public void Notify( SystemException exception ) { Shown.Add( exception ); }
      public void Notify( ApplicationException exception ) { Shown.Add( exception ); }
      public void Notify( NlsMessage message ) { Shown.Add( message ); }
      public void Notify( NlsException exception ) { Shown.Add( exception ); }
    }

    [Fact]
    public void ComboBoxStringFieldTakesCandidatesAndSendsPickOrTypedText() {
      string value = "one";
      string[] candidates = { "one", "two", "three" };
      var set = new List<string>();
      var field = new ComboBoxStringField { Bounds = new Rectangle( 10, 10, 120, 22 ) };
      var other = new TextBox { Bounds = new Rectangle( 10, 40, 80, 20 ) };
      var panel = new SoftKeyPanel { Left = 200 };
      field.Coordinator.Messenger = new RecordingMessenger();
      field.Coordinator.Itemizer = panel;
      var proxy = new StringProxy( t => { set.Add( t ); value = t; }, () => value, null, null, () => candidates );
      field.Coordinator.Proxy = proxy;
      using ( var form = Ui.Show( other, field, panel ) ) {
        Assert.Equal( candidates, field.Items );
        Assert.Equal( "one", field.Text );
        Click( field );
        Assert.Equal( candidates, panel.Items );
        FrontPanel.PressKey( 8 );   // the second soft key from the top
        Assert.True( Pump( () => set.Count == 1 ) );
        Assert.Equal( "two", field.Text );
        candidates = new[] { "four", "five" };
        ( (IStringProxyManip)proxy ).AssertCandidatesChange();
        Assert.Equal( candidates, field.Items );
        Assert.Equal( candidates, panel.Items );
        Keyboard.Type( "Six" );
        Click( other );   // Mono's combo box keeps Tab, so the user leaves by mouse
        Assert.Equal( new[] { "two", "Six" }, set );
      }
    }

    [Fact]
    public void LabelFieldsShowTheReadProxyAndFollowItsChanges() {
      string value = "idle";
      var proxy = new StringReadProxy( () => value );
      var label = new LabelStringField { Location = new Point( 10, 10 ) };
      var reactive = new FocusReactiveLabelStringField { Location = new Point( 10, 40 ) };
      label.Coordinator.Proxy = proxy;
      reactive.FocusedField.Coordinator.Proxy = proxy;
      using ( var form = Ui.Show( label, reactive ) ) {
        Assert.Equal( "idle", label.Controls[0].Text );
        Assert.Equal( "idle", reactive.UnfocusedLabel.Text );
        value = "running";
        var change = Task.Run( () => ( (IStringReadProxyManip)proxy ).AssertValueChange() );   // from a worker thread
        Assert.True( Pump( () => change.IsCompleted ) );
        Assert.Equal( "running", label.Text );
        Assert.Equal( "running", label.Controls[0].Text );
        Assert.Equal( "running", reactive.UnfocusedLabel.Text );
      }
    }

    internal static void Click( Control control ) {
      Ui.Mouse( control, new Point( 5, 5 ), true );
      Ui.Mouse( control, new Point( 5, 5 ), false );
      Ui.Pump( 100 );
    }

    static bool Pump( Func<bool> done ) {
      for ( int i = 0; i < 200 && !done(); i++ ) Ui.Pump( 10 );
      return done();
    }
  }
}
