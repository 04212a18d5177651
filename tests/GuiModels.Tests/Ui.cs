using System;
using System.Diagnostics;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace GuiModels.Tests {
  // Shows forms, lets messages run and presses the real (Xvfb) mouse through XTest.
  static class Ui {
    [DllImport( "libX11.so.6" )] static extern IntPtr XOpenDisplay( IntPtr name );
    [DllImport( "libX11.so.6" )] static extern int XCloseDisplay( IntPtr display );
    [DllImport( "libX11.so.6" )] static extern int XFlush( IntPtr display );
    [DllImport( "libXtst.so.6" )] static extern int XTestFakeMotionEvent( IntPtr display, int screen, int x, int y, ulong delay );
    [DllImport( "libXtst.so.6" )] static extern int XTestFakeButtonEvent( IntPtr display, uint button, bool press, ulong delay );
    [DllImport( "libX11.so.6" )] static extern byte XKeysymToKeycode( IntPtr display, UIntPtr keysym );
    [DllImport( "libX11.so.6" )] static extern UIntPtr XKeycodeToKeysym( IntPtr display, byte keycode, int index );
    [DllImport( "libXtst.so.6" )] static extern int XTestFakeKeyEvent( IntPtr display, uint keycode, bool press, ulong delay );
    static IntPtr display;

    public static Form Show( params Control[] controls ) {
      var form = new Form { StartPosition = FormStartPosition.Manual, Location = new Point( 50, 50 ), Size = new Size( 400, 300 ) };
      form.Controls.AddRange( controls );
      form.Show();
      Pump( 100 );
      return form;
    }

    public static void Pump( int ms ) {
      var watch = Stopwatch.StartNew();
      do { Application.DoEvents(); System.Threading.Thread.Sleep( 5 ); } while ( watch.ElapsedMilliseconds < ms );
    }

    // Lets messages run until done holds, for 5 s at most; returns done.
    public static bool PumpUntil( Func<bool> done ) {
      for ( int i = 0; i < 250 && !done(); i++ ) Pump( 20 );
      return done();
    }

    // Clicks at a screen point from any thread, on a display connection of its own.
    public static void Click( Point p ) {
      var own = XOpenDisplay( IntPtr.Zero );
      XTestFakeMotionEvent( own, -1, p.X, p.Y, 0 );
      XTestFakeButtonEvent( own, 1, true, 0 );
      XTestFakeButtonEvent( own, 1, false, 0 );
      XCloseDisplay( own );
    }

    // Moves the pointer onto the point of the control.
    public static void Move( Control control, Point at ) {
      if ( display == IntPtr.Zero ) display = XOpenDisplay( IntPtr.Zero );
      var p = control.PointToScreen( at );
      XTestFakeMotionEvent( display, -1, p.X, p.Y, 0 );
      XFlush( display );
      Pump( 50 );
    }

    // Moves the pointer onto the point of the control, then presses or releases the left button.
    public static void Mouse( Control control, Point at, bool press ) {
      Move( control, at );
      XTestFakeButtonEvent( display, 1, press, 0 );
      XFlush( display );
      Pump( 50 );
    }

    // Turns the real wheel over the point of the control: notches up (button 4) when positive, down (5) when negative.
    public static void Wheel( Control control, Point at, int notches ) {
      if ( display == IntPtr.Zero ) display = XOpenDisplay( IntPtr.Zero );
      var p = control.PointToScreen( at );
      XTestFakeMotionEvent( display, -1, p.X, p.Y, 0 );
      for ( int i = 0; i < Math.Abs( notches ); i++ ) {
        XTestFakeButtonEvent( display, notches > 0 ? 4u : 5u, true, 0 );
        XTestFakeButtonEvent( display, notches > 0 ? 4u : 5u, false, 0 );
      }
      XFlush( display );
    }

    // Types the text on the real keyboard, as a user would, into the control holding the focus. With no window
    // manager the keys go to the window under the pointer, so a test clicks the field (or moves onto it) first.
    public static void Type( string text ) {
      foreach ( char c in text ) Press( c );
    }

    // Presses and releases one key: Tab, Return, Escape, Back, Left, Right, Home, End or Delete. Under Mono, Pump
    // (DoEvents) hands no dialog key on, so Tab moves the focus only inside a running loop (ShowDialog, Application.Run).
    public static void Key( Keys key ) {
      Press( key == Keys.Tab ? 0xff09 : key == Keys.Return ? 0xff0d : key == Keys.Escape ? 0xff1b : key == Keys.Back ? 0xff08
        : key == Keys.Left ? 0xff51 : key == Keys.Right ? 0xff53 : key == Keys.Home ? 0xff50 : key == Keys.End ? 0xff57 : 0xffff );
    }

    // Presses the keysym (Latin-1 characters are their own keysyms), with Shift when it is the shifted one.
    static void Press( int keysym ) {
      if ( display == IntPtr.Zero ) display = XOpenDisplay( IntPtr.Zero );
      byte code = XKeysymToKeycode( display, (UIntPtr)keysym ), shift = XKeysymToKeycode( display, (UIntPtr)0xffe1 );
      bool shifted = (int)XKeycodeToKeysym( display, code, 0 ) != keysym;
      if ( shifted ) XTestFakeKeyEvent( display, shift, true, 0 );
      XTestFakeKeyEvent( display, code, true, 0 );
      XTestFakeKeyEvent( display, code, false, 0 );
      if ( shifted ) XTestFakeKeyEvent( display, shift, false, 0 );
      XFlush( display );
      Pump( 30 );
    }

    // A left click on the point of the control. Mono takes a press at the point of the press before, on the screen or
    // in the window (then even on another control, which keeps no focus), within the double-click time, for a double
    // click; such a tap moves one pixel to the right, so it is none.
    public static void Tap( Control control, Point at ) {
      if ( at == lastAt || control.PointToScreen( at ) == lastTap ) at.X++;
      Mouse( control, at, true );
      Mouse( control, at, false );
      lastTap = control.PointToScreen( at );
      lastAt = at;
    }
    static Point lastTap, lastAt;

    // Runs answer on the dialog once it is up (a modal dialog blocks the test until then).
    public static void WhenShown( Form dialog, Action answer ) {
      Guard( dialog );
      var timer = new Timer { Interval = 100 };
      timer.Tick += ( s, e ) => {
        if ( !dialog.Visible ) return;
        timer.Dispose();
        try { answer(); } catch { dialog.Visible = false; }
      };
      timer.Start();
    }

    // Hides a dialog still up after 3 s, so a broken dialog fails its test instead of hanging it.
    public static void Guard( Form dialog ) {
      var timer = new Timer { Interval = 3000 };
      timer.Tick += ( s, e ) => {
        timer.Dispose();
        if ( !dialog.IsDisposed && dialog.Visible ) dialog.Visible = false;
      };
      timer.Start();
    }
  }
}
