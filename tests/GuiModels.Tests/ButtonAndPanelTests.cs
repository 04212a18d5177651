/*
 * Shows each control on a form and drives it with synthetic mouse input and pumped messages. It
 * checks repeat timing, the pressed image, the deferred SizeChanged event, and where IconicLabel
 * puts its image and text.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Agilent.BELDEREX.GuiModels;
using Xunit;

namespace GuiModels.Tests {
  public class ButtonAndPanelTests {
    [Fact]
    public void RepeatButtonClicksAfterDelayThenEveryIntervalWhileHeld() {
      var button = new RepeatButton { Bounds = new Rectangle( 10, 10, 80, 30 ), Delay = 200, Interval = 40 };
      int clicks = 0;
      button.RepeatClick += ( s, e ) => clicks++;
      using ( var form = Ui.Show( button ) ) {
        // Pressing alone gives no click; the first one comes only after Delay.
        Ui.Mouse( button, new Point( 5, 5 ), true );
        Assert.Equal( 0, clicks );
        Ui.Pump( 400 );
        // The first click comes at 200 ms and then one every 40 ms, so about 6 fall within 400 ms.
        // The wide range allows for timer jitter.
        Assert.InRange( clicks, 2, 12 );
        Ui.Mouse( button, new Point( 5, 5 ), false );
        int held = clicks;
        Ui.Pump( 200 );
        Assert.Equal( held, clicks );
      }
    }

    [Fact]
    public void DrawButtonShowsPressedImageWhileHeld() {
      Image normal = new Bitmap( 8, 8 ), pressed = new Bitmap( 8, 8 );
      var button = new DrawButton { Bounds = new Rectangle( 10, 10, 80, 30 ), NormalBackground = normal, PressedBackground = pressed };
      using ( var form = Ui.Show( button ) ) {
        Assert.Same( normal, button.Image );
        Ui.Mouse( button, new Point( 5, 5 ), true );
        Assert.Same( pressed, button.Image );
        Ui.Mouse( button, new Point( 5, 5 ), false );
        Assert.Same( normal, button.Image );
      }
    }

    [Fact]
    public void PanelInvokeSizeChangedRaisesSizeChangedAfterTheCurrentMessage() {
      var panel = new PanelInvokeSizeChanged();
      int raised = 0;
      panel.SizeChanged += ( s, e ) => raised++;
      using ( var form = Ui.Show( panel ) ) {
        raised = 0;
        panel.Size = new Size( 120, 70 );
        // Setting Size does not raise the event at once; it is raised exactly once when DoEvents
        // processes the pending messages.
        Assert.Equal( 0, raised );
        Application.DoEvents();
        Assert.Equal( 1, raised );
      }
    }

    [Fact]
    public void IconicLabelDrawsImageAtTheRightAndTextInTheRest() {
      var icon = new Bitmap( 16, 16 );
      using ( var g = Graphics.FromImage( icon ) ) g.Clear( Color.Red );
      var label = new IconicLabel { Size = new Size( 100, 20 ), Image = icon, Text = "WWWWWWWWWWWW", TextAlign = ContentAlignment.MiddleRight,
        BackColor = Color.White, ForeColor = Color.Black };
      using ( var form = Ui.Show( label ) )
      using ( var shot = new Bitmap( 100, 20 ) ) {
        label.DrawToBitmap( shot, new Rectangle( 0, 0, 100, 20 ) );
        // The 16-pixel image fills x 84 to 99 at the right edge, so x = 90 is red.
        Assert.Equal( Color.Red.ToArgb(), shot.GetPixel( 90, 10 ).ToArgb() );
        // On the white background, any pixel with brightness below 0.5 counts as ink from the
        // text.
        Func<int, int, bool> inked = ( from, to ) => {
          for ( int x = from; x < to; x++ )
            for ( int y = 0; y < 20; y++ )
              if ( shot.GetPixel( x, y ).GetBrightness() < 0.5f ) return true;
          return false;
        };
        Assert.True( inked( 50, 78 ) );   // right-aligned text reaches the end of its area
        Assert.False( inked( 78, 84 ) );  // margin before the image stays blank
      }
    }
  }
}
