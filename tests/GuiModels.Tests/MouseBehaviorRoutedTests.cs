/*
 * Checks that a press and release on a MouseBehaviorRoutedLabel reach the IMouseBehaviorRouter
 * host above it. The label is nested in routed user control, panel and flow panel controls. The
 * point must arrive in the host's coordinates, and the sender must still be the label. Host
 * records only down and up events; it accepts move and capture-change events and drops them.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Agilent.BELDEREX.GuiModels;
using Xunit;

namespace GuiModels.Tests {
  public class MouseBehaviorRoutedTests {
    // A host container that takes the routed mouse events.
    class Host : UserControl, IMouseBehaviorRouter {
      public readonly List<string> Seen = new List<string>();
      public void RouteMouseUpToUpper( object sender, MouseEventArgs args ) { Seen.Add( "up " + args.Location ); }
      public void RouteMouseDownToUpper( object sender, MouseEventArgs args ) { Seen.Add( "down " + ( (Control)sender ).Name + " " + args.Location ); }
      public void RouteMouseMoveToUpper( object sender, MouseEventArgs args ) { }
      public void RouteMouseCpatureChangeToUpper( object sender, EventArgs args ) { }
    }

    [Fact]
    public void PressOnRoutedLabelReachesHostInItsCoordinates() {
      var host = new Host { Bounds = new Rectangle( 0, 0, 300, 200 ) };
      var flow = new MouseBehaviorRoutedFlowLayoutPanel { Bounds = new Rectangle( 10, 20, 250, 150 ) };
      // Inside the flow panel, layout sets the location, so the margin of 5 places this panel at
      // (5, 5).
      var panel = new MouseBehaviorRoutedPanel { Size = new Size( 200, 100 ), Margin = new Padding( 5 ) };
      var user = new MouseBehaviorRoutedUserControl { Bounds = new Rectangle( 30, 10, 150, 80 ) };
      var label = new MouseBehaviorRoutedLabel { Name = "label", Bounds = new Rectangle( 40, 10, 60, 30 ) };
      user.Controls.Add( label );
      panel.Controls.Add( user );
      flow.Controls.Add( panel );
      host.Controls.Add( flow );
      using ( var form = Ui.Show( host ) ) {
        Ui.Mouse( label, new Point( 5, 3 ), true );
        Ui.Mouse( label, new Point( 5, 3 ), false );
        // label (40,10) in user (30,10) in panel (5,5) in flow (10,20): 5+40+30+5+10, 3+10+10+5+20
        Assert.Equal( new[] { "down label {X=90,Y=48}", "up {X=90,Y=48}" }, host.Seen );
      }
    }
  }
}
