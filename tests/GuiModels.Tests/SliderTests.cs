using System;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using Agilent.BELDEREX.GuiModels;
using Xunit;

namespace GuiModels.Tests {
  // The mouse is real X input (Ui): XTest makes the X server (Xvfb) send the pointer and button
  // events that Mono's X11 driver reads, as it would from a user's mouse.
  public class SliderTests : IDisposable {
    // Width 200, Maximum 4: tick n at x = 10 + 45n, y = 20; the knob is 16x8 around (10 + 45 * Value, 10).
    readonly Form form = new Form { StartPosition = FormStartPosition.Manual, Location = new Point( 40, 40 ), ClientSize = new Size( 300, 100 ) };
    readonly Slider slider = new Slider { Bounds = new Rectangle( 10, 10, 200, 30 ), Maximum = 4 };
    int changes;
    bool pressed;

    public SliderTests() {
      form.Controls.Add( slider );
      slider.ValueChanged += ( s, e ) => changes++;
      form.Show();
      Pump();
    }

    public void Dispose() {
      if( pressed ) Button( false ); // a failed test must not leave the button down for the next
      form.Close();
      form.Dispose();
    }

    Point at;

    static void Pump() {
      Ui.Pump( 100 );
    }

    void MoveTo( int x, int y ) {
      Ui.Move( slider, at = new Point( x, y ) );
    }

    void Button( bool press ) {
      Ui.Mouse( slider, at, pressed = press );
    }

    // What the surface draws: the knob is filled light while KnobDragged.
    bool KnobDragged {
      get { return ( (SliderUI)typeof( Slider ).GetField( "gui", BindingFlags.NonPublic | BindingFlags.Instance ).GetValue( slider ) ).KnobDragged; }
    }

    // Whether the screen shows the knob's top edge (y = 6, above the rail) dark at x of the slider.
    bool KnobShownAt( int x ) {
      using ( var shot = new Bitmap( 1, 1 ) ) {
        using ( var g = Graphics.FromImage( shot ) ) g.CopyFromScreen( slider.PointToScreen( new Point( x, 6 ) ), Point.Empty, new Size( 1, 1 ) );
        return shot.GetPixel( 0, 0 ).GetBrightness() < 0.5f;
      }
    }

    [Fact]
    public void TicksGiveTheirValuesAndTheKnobSitsOnThemWhenMinimumIsAboveZero() {
      slider.Maximum = 6;
      slider.Minimum = 2; // ticks at x = 10, 55, 100, 145, 190 for 2 .. 6
      foreach ( var tick in new[] { new { X = 190, Value = 6 }, new { X = 100, Value = 4 }, new { X = 10, Value = 2 } } ) {
        MoveTo( tick.X, 20 );
        Button( true );
        Button( false );
        Assert.Equal( tick.Value, slider.Value );
        Assert.True( Ui.PumpUntil( () => KnobShownAt( tick.X ) ) );
      }
    }

    [Fact]
    public void HostSettingValueMovesTheKnobOnScreen() {
      Assert.True( Ui.PumpUntil( () => KnobShownAt( 10 ) ) );
      slider.Value = 3;
      Assert.True( Ui.PumpUntil( () => KnobShownAt( 145 ) && !KnobShownAt( 10 ) ) );
    }

    [Fact]
    public void ClickOnTickSetsValueOnce() {
      MoveTo( 100, 20 );
      Button( true );
      Button( false );
      Assert.Equal( 2, slider.Value );
      Assert.Equal( 1, changes );
      Assert.False( KnobDragged );
    }

    [Fact]
    public void DragOfKnobFollowsNearestTickAndEndsUndragged() {
      MoveTo( 10, 10 );
      Button( true );
      MoveTo( 150, 35 );
      Assert.Equal( 3, slider.Value );
      Assert.True( KnobDragged );
      MoveTo( 60, 35 );
      Button( false );
      Assert.Equal( 1, slider.Value );
      Assert.Equal( 2, changes );
      Assert.False( KnobDragged );
    }

    [Fact]
    public void ClickOnKnobAloneLeavesValueAndEndsUndragged() {
      slider.Value = 2;
      MoveTo( 100, 10 );
      Button( true );
      Assert.True( KnobDragged );
      Button( false );
      Assert.Equal( 2, slider.Value );
      Assert.Equal( 1, changes );
      Assert.False( KnobDragged );
    }

    [Fact]
    public void LostCaptureMidDragEndsItAndKeepsTheValueReached() {
      MoveTo( 10, 10 );
      Button( true );
      MoveTo( 100, 10 );
      slider.Capture = false;
      Pump();
      MoveTo( 190, 10 );
      Button( false );
      Assert.Equal( 2, slider.Value );
      Assert.False( KnobDragged );
    }

    [Fact]
    public void DisabledSliderIgnoresTheMouseEvenMidDrag() {
      MoveTo( 10, 10 );
      Button( true );
      MoveTo( 60, 10 );
      slider.Enabled = false;
      Assert.False( KnobDragged );
      MoveTo( 190, 10 );
      Button( false );
      MoveTo( 100, 20 );
      Button( true );
      Button( false );
      Assert.Equal( 1, slider.Value );
      Assert.Equal( 1, changes );
      Assert.False( KnobDragged );
    }
  }
}
