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

    // Clicks at a screen point from any thread, on a display connection of its own.
    public static void Click( Point p ) {
      var own = XOpenDisplay( IntPtr.Zero );
      XTestFakeMotionEvent( own, -1, p.X, p.Y, 0 );
      XTestFakeButtonEvent( own, 1, true, 0 );
      XTestFakeButtonEvent( own, 1, false, 0 );
      XCloseDisplay( own );
    }

    // Moves the pointer onto the point of the control, then presses or releases the left button.
    public static void Mouse( Control control, Point at, bool press ) {
      if ( display == IntPtr.Zero ) display = XOpenDisplay( IntPtr.Zero );
      var p = control.PointToScreen( at );
      XTestFakeMotionEvent( display, -1, p.X, p.Y, 0 );
      XTestFakeButtonEvent( display, 1, press, 0 );
      XFlush( display );
      Pump( 50 );
    }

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

    // Hides a dialog still up after 3 s, so a broken job fails its test instead of hanging it.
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
