/*
 * Drives real menus to check MenuMonitor, which is built from a MainMenuMonitor and a
 * ContextMenuMonitor. It must raise Activated when either menu opens and Inactivated when it
 * closes, with Active reading true inside the first event and false inside the second. The second
 * test shows that ContextMenuMonitor still follows the context menu of a control that sits in a
 * ToolStripDropDown and so has no form. Context menus block in Show, so the click that chooses
 * their item comes from a background thread.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using Agilent.BELDEREX.GuiModels;
using Xunit;

namespace GuiModels.Tests {
  public class MenuMonitorTests {
    [Fact]
    public void MenuMonitorFollowsMainAndContextMenus() {
      var main = new MainMenu( new[] { new MenuItem( "File", new[] { new MenuItem( "Open" ) } ) } );
      var context = new ContextMenu( new[] { new MenuItem( "Copy" ) } );
      var box = new Panel { Bounds = new Rectangle( 10, 10, 100, 100 ), ContextMenu = context };
      // Active is read inside each handler, so each recorded string shows its value at the moment
      // that event fires.
      var monitor = new MenuMonitor( new MainMenuMonitor( main ), new ContextMenuMonitor( context ) );
      var seen = new List<string>();
      monitor.Activated += ( s, e ) => seen.Add( "on " + monitor.Active );
      monitor.Inactivated += ( s, e ) => seen.Add( "off " + monitor.Active );
      using ( var form = Ui.Show( box ) ) {
        form.Menu = main;
        Ui.Pump( 100 );
        Ui.Mouse( form, new Point( 10, -8 ), true );   // "File" on the menu bar
        Ui.Mouse( form, new Point( 10, -8 ), false );
        Assert.Equal( new[] { "on True" }, seen );
        Ui.Mouse( form, new Point( 15, 8 ), true );    // "Open" below it
        Ui.Mouse( form, new Point( 15, 8 ), false );
        Assert.Equal( "off False", seen[seen.Count - 1] );

        seen.Clear();
        var copy = box.PointToScreen( new Point( 15, 12 ) );
        var closed = new ManualResetEvent( false );
        // The 300 ms wait lets context.Show open the menu first, since Show blocks this thread
        // until the menu closes.
        new Thread( () => {
          Thread.Sleep( 300 );
          Ui.Click( copy );
          if ( !closed.WaitOne( 1000 ) ) Ui.Click( Point.Empty );   // closes the menu if the first click missed
        } ).Start();
        context.Show( box, new Point( 5, 5 ) );         // returns once "Copy" is chosen
        // Tells the thread that the menu closed, so it skips the fallback click.
        closed.Set();
        Ui.Pump( 100 );
        Assert.Equal( new[] { "on True", "off False" }, seen );
      }
    }

    // A control in a drop-down (no form around it) gets a context menu too.
    [Fact]
    public void ContextMenuMonitorFollowsAMenuOfAControlOnNoForm() {
      var context = new ContextMenu( new[] { new MenuItem( "Copy" ) } );
      var box = new Panel { Size = new Size( 100, 60 ), ContextMenu = context };
      var monitor = new ContextMenuMonitor( context );
      var seen = new List<string>();
      monitor.Activated += ( s, e ) => seen.Add( "on" );
      monitor.Inactivated += ( s, e ) => seen.Add( "off" );
      // AutoClose is off, so the drop-down stays open while the context menu takes the pointer.
      var drop = new ToolStripDropDown { AutoClose = false };
      drop.Items.Add( new ToolStripControlHost( box ) );
      drop.Show( new Point( 60, 60 ) );
      Ui.Pump( 100 );
      try {
        Assert.Null( box.FindForm() );
        var copy = box.PointToScreen( new Point( 15, 12 ) );
        var closed = new ManualResetEvent( false );
        new Thread( () => { Thread.Sleep( 300 ); Ui.Click( copy ); if ( !closed.WaitOne( 1000 ) ) Ui.Click( Point.Empty ); } ).Start();
        context.Show( box, new Point( 5, 5 ) );
        closed.Set();
        Ui.Pump( 100 );
        Assert.Equal( new[] { "on", "off" }, seen );
      } finally {
        drop.Close();   // not disposed: Mono keeps a closed drop-down as its keyboard capture until the next click in a loop
      }
    }
  }
}
