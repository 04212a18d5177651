/*
 * Drives LEDs through a KeyControlDirect bound to a receiving control. It reads and sets the
 * measurement LED and reads the high-voltage warning LED. Direct events from the key control are
 * filtered down to the keyboard key paired with the warning LED, then turned into
 * HighVoltageAsserted or HighVoltageCleared events. The measurement LED is switched off at
 * construction and again on Dispose, before the key control is released.
 */
using System;

using KeyControl;



namespace Agilent.BELDEREX.GuiModels {

  public class Indicator : IDisposable {

    public Indicator( System.Windows.Forms.Control receiver ) {

      if ( receiver == null )

        throw new ArgumentNullException();



      // Both delegates start with a no-op handler, so dispatch can invoke them without a null
      // check. Removing every subscriber still leaves the no-op in place.
      highVoltageAsserted = new EventHandler( Fallback );

      highVoltageCleared = new EventHandler( Fallback );



      keyControl = new KeyControlDirect( receiver );

      

      // Make sure the measurement LED is inactive.

      keyControl.SetLEDOn( LedMeasure, false );

      keyControl.OnDirectEvent += new KeyControlDirect.DirectEventHandler( DispatchHighVoltageAssertion );

    }



    public bool AssertingHighVoltage {

      get {

        // The LED state is refreshed before every read, so each get issues a fresh refresh call.
        keyControl.RefreshLEDState();

        return keyControl.GetLEDState( LedHighVoltageWarning );

      }

    }



    public bool AssertingMeasurement {

      get {

        return GetAssertingMeasurement();

      }

      set {

        SetAssertingMeasurement( value );

      }

    }



    public event EventHandler HighVoltageAsserted {

      add {

        highVoltageAsserted += value;

      }

      remove {

        highVoltageAsserted -= value;

      }

    }



    public event EventHandler HighVoltageCleared {

      add {

        highVoltageCleared += value;

      }

      remove {

        highVoltageCleared -= value;

      }

    }



    public void Dispose() {

      // Turning the LED off may throw. The error is ignored so that keyControl is still disposed.
      try {

        keyControl.SetLEDOn( LedMeasure, false );

      }
      catch {

      }
      keyControl.Dispose();

    }

    

    private void DispatchHighVoltageAssertion( object sender, KeyControlDirect.DirectEventArgs args ) {

      // Events for any other key or parameter are ignored.
      if ( args.Key != KeyKeyboard || args.Param != LedHighVoltageWarning ) {

        return;

      }



      // Any action other than KeyDown counts as the warning clearing.
      if ( args.Action == KeyDown ) {

        highVoltageAsserted( this, EventArgs.Empty );

      }
      else {

        highVoltageCleared( this, EventArgs.Empty );

      }

    }



    private bool GetAssertingMeasurement() {

      keyControl.RefreshLEDState();

      return keyControl.GetLEDState( LedMeasure );

    }



    private void SetAssertingMeasurement( bool value ) {

      keyControl.SetLEDOn( LedMeasure, value );

    }



    static private void Fallback( object sender, EventArgs args ) {

      // NOP Fall-back method

    }

    

    private const uint LedMeasure = 2;

    private const uint LedHighVoltageWarning = 5;

    private const uint KeyKeyboard = 4;

    private const uint KeyDown = 1;

    private EventHandler highVoltageAsserted;

    private EventHandler highVoltageCleared;

    private KeyControlDirect keyControl;

  }

}
