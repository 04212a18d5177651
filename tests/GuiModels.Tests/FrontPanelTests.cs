/*
 * Exercises the rotary knob, stop key, indicator, touch-panel key and soft-key panel by injecting
 * turns, key presses and direct events through FrontPanel and watching the events each one raises.
 * Each of them is built on a shown form. Shared lists are locked and counters are changed with
 * Interlocked, because handlers may run away from the UI thread. Ui.PumpUntil keeps the UI thread
 * pumping while a test waits. Order between separate events is relied on only where a test checks
 * it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Agilent.BELDEREX.GuiModels;
using KeyControl;
using Xunit;

namespace GuiModels.Tests {
  // The front panel is worked through the KeyControl stand-in; its events arrive on the device's threads.
  public class FrontPanelTests {
    [Fact]
    public void RotaryKnobReportsTurnsAndPushUntilDisposed() {
      using ( var form = Ui.Show() ) {
        var knob = new RotaryKnob( form );
        var seen = new List<string>();
        // Each record joins the direction with e.Step, so turning 3 gives "R3" and turning -2
        // gives "L2".
        knob.OnSteppedRight += ( s, e ) => { lock ( seen ) seen.Add( "R" + e.Step ); };
        knob.OnSteppedLeft += ( s, e ) => { lock ( seen ) seen.Add( "L" + e.Step ); };
        knob.OnClicked += ( s, e ) => { lock ( seen ) seen.Add( "C" ); };
        FrontPanel.TurnKnob( 3 );
        Assert.True( Ui.PumpUntil( () => Count( seen ) == 1 ) );
        Ui.Pump( 300 ); // lets the knob's dispatch finish before turning back
        FrontPanel.TurnKnob( -2 );
        FrontPanel.PressKey( 1 );
        Assert.True( Ui.PumpUntil( () => Count( seen ) == 3 ) );
        // After Dispose, the turn and press below must add nothing, so seen keeps its three
        // entries.
        knob.Dispose();
        FrontPanel.TurnKnob( 1 );
        FrontPanel.PressKey( 1 );
        Ui.Pump( 300 );
        // Sorted before comparing, because the handlers can finish in any order relative to one
        // another.
        Assert.Equal( new[] { "C", "L2", "R3" }, seen.OrderBy( x => x ) );
      }
    }

    [Fact]
    public void RotaryKnobDeliversTurnsMadeWhileItsHandlerRunsAndLetsItGoAfterwards() {
      using ( var form = Ui.Show() ) {
        var knob = new RotaryKnob( form );
        var steps = new List<uint>();
        var entered = new ManualResetEventSlim();
        var gate = new ManualResetEventSlim();
        // The right-turn handler sets entered and then blocks on gate for up to 5 s, which holds
        // the first turn inside its handler.
        RotaryKnob.StepEventHandler right = ( s, e ) => { entered.Set(); gate.Wait( 5000 ); lock ( steps ) steps.Add( e.Step ); };
        int pushed = 0;
        knob.OnSteppedRight += right;
        knob.OnClicked += ( s, e ) => Interlocked.Increment( ref pushed );
        FrontPanel.TurnKnob( 1 );
        Assert.True( entered.Wait( 5000 ) );
        FrontPanel.TurnKnob( 2 ); // while the handler of the first turn runs
        FrontPanel.PressKey( 1 ); // comes after that turn on the device's thread
        // The push is delivered while the first turn's handler is still blocked, so a handler that
        // is held up does not hold up clicks.
        Assert.True( Ui.PumpUntil( () => pushed == 1 ) );
        gate.Set();
        Assert.True( Ui.PumpUntil( () => { lock ( steps ) return steps.Count == 2; } ) );
        // Once the gate opens, both turns arrive in the order they were made, each with its own
        // step.
        Assert.Equal( new uint[] { 1, 2 }, steps );
        // Unsubscribing from a separate thread must finish after the handlers have returned; as a
        // background thread, it cannot keep the process alive if it hangs.
        var off = new Thread( () => knob.OnSteppedRight -= right ) { IsBackground = true };
        off.Start();
        Assert.True( off.Join( 2000 ) ); // a Mutex that the device's thread kept blocked this for good
        knob.Dispose();
      }
    }

    [Fact]
    public void StopKeyRaisesPressed() {
      using ( var form = Ui.Show() )
      using ( var stop = new StopButton( form ) ) {
        int pressed = 0;
        stop.Pressed += ( s, e ) => Interlocked.Increment( ref pressed );
        FrontPanel.PressKey( 10 );
        Assert.True( Ui.PumpUntil( () => pressed == 1 ) );
      }
    }

    [Fact]
    public void IndicatorDrivesMeasurementLedAndReportsHighVoltage() {
      using ( var form = Ui.Show() )
      using ( var observer = new Indicator( form ) ) {
        // observer and indicator are two Indicator objects on the same form; a value set on one is
        // read back from the other, so the measurement state is shared between them.
        var indicator = new Indicator( form );
        int asserted = 0, cleared = 0;
        indicator.HighVoltageAsserted += ( s, e ) => asserted++;
        indicator.HighVoltageCleared += ( s, e ) => cleared++;
        indicator.AssertingMeasurement = true;
        Assert.True( observer.AssertingMeasurement );
        FrontPanel.SendDirectEvent( 4, 5, 1 );
        FrontPanel.SendDirectEvent( 4, 6, 1 ); // another LED's number: ignored
        FrontPanel.SendDirectEvent( 4, 5, 2 );
        // Waits for the clear, which is sent last; asserted is then 1, so the event with the other
        // number added nothing.
        Assert.True( Ui.PumpUntil( () => cleared == 1 ) );
        Assert.Equal( 1, asserted );
        indicator.Dispose();
        // Disposing one indicator turns the shared state off, as seen through the observer.
        Assert.False( observer.AssertingMeasurement );
      }
    }

    [Fact]
    public void TouchPanelKeyFlipsLedAndSignalsNamedEvent() {
      using ( var form = Ui.Show() )
      using ( var touch = new TouchPanel( form ) )
      using ( var disabled = new EventWaitHandle( false, EventResetMode.ManualReset, @"Global\StaTouchPanelDisabled" ) )
      using ( var enabled = new EventWaitHandle( false, EventResetMode.ManualReset, @"Global\StaTouchPanelEnabled" ) ) {
        // Setting AssertingOff to false signals the named enabled event right away.
        touch.AssertingOff = false;
        Assert.True( enabled.WaitOne( 0 ) );
        // Reset so that the second wait below needs a new signal.
        enabled.Reset();
        // Each down-up event on this key flips AssertingOff and signals the matching named event;
        // the first flips it to true and signals disabled.
        FrontPanel.SendDirectEvent( (uint)HardKeys.CTRL_FN4, 2, (uint)Key.EventCheck.BUTTON_DOWN_UP );
        Assert.True( Ui.PumpUntil( () => disabled.WaitOne( 0 ) ) );
        Assert.True( touch.AssertingOff );
        FrontPanel.SendDirectEvent( (uint)HardKeys.CTRL_FN4, 2, (uint)Key.EventCheck.BUTTON_DOWN_UP );
        Assert.True( Ui.PumpUntil( () => enabled.WaitOne( 0 ) ) );
        Assert.False( touch.AssertingOff );
      }
    }

    [Fact]
    public void SoftKeyPanelPagesWithMoreAndSelectsByKeyOrClick() {
      using ( var form = Ui.Show() ) {
        var panel = new SoftKeyPanel();
        var other = new SoftKeyPanel { Left = 100 };
        form.Controls.AddRange( new Control[] { panel, other } );
        // 13 items are shown 6 to a page, with the seventh label as MORE showing "page / pages",
        // so there are 3 pages starting at item0, item6 and item12.
        panel.Items = Enumerable.Range( 0, 13 ).Select( i => (object)( "item" + i ) ).ToArray();
        other.Items = new object[] { "x" }; // a second panel keeps its own pages
        object[] picked = null;
        panel.ItemSelected += ( s, e ) => picked = panel.SelectedItems;
        Label top = Find( panel, "label1st" ), more = Find( panel, "label7th" );
        Assert.Equal( "item5", Find( panel, "label6th" ).Text );
        Assert.Equal( "MORE\n1 / 3", more.Text );
        // Each entry pairs the first item on a page with its page number; key 3 moves to the next
        // page, and after page 3 it wraps back to page 1.
        foreach ( var page in new[] { "6 2", "12 3", "0 1" } ) {
          FrontPanel.PressKey( 3 );
          Assert.True( Ui.PumpUntil( () => top.Text == "item" + page.Split()[0] ) );
          Assert.Equal( "MORE\n" + page.Split()[1] + " / 3", more.Text );
        }
        // Back on page 1, key 8 selects the second item, item1; tapping the fourth label then
        // selects item3.
        FrontPanel.PressKey( 8 );
        Assert.True( Ui.PumpUntil( () => picked != null ) );
        Assert.Equal( new object[] { "item1" }, picked );
        Ui.Tap( Find( panel, "label4th" ), new System.Drawing.Point( 5, 5 ) );
        Assert.Equal( new object[] { "item3" }, picked );
      }
    }

    /// <summary>
    /// Fails when no control has that name; Count locks seen because handlers add to it away from
    /// the UI thread.
    /// </summary>
    static Label Find( Control parent, string name ) => (Label)parent.Controls.Find( name, true )[0];

    static int Count( List<string> seen ) { lock ( seen ) return seen.Count; }
  }
}
