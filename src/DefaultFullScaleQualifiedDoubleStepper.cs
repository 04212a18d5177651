/*
 * Implements the full-scale stepper interface by passing each increment or decrement request, with
 * its step count, unchanged to NumericValueDecade3Stepper and returning that call's result as is.
 */
using System;

using Agilent.BELDEREX.DataModels;

namespace Agilent.BELDEREX.GuiModels {
  public class DefaultFullScaleQualifiedDoubleStepper : IFullScaleQualifiedDoubleStepper {
    public DefaultFullScaleQualifiedDoubleStepper() {}
    public IQualifiedDouble Increment( IQualifiedDouble value, UInt32 step ) {
      return NumericValueDecade3Stepper.Increment( value, step );
    }

    public IQualifiedDouble Decrement( IQualifiedDouble value, UInt32 step ) {
      return NumericValueDecade3Stepper.Decrement( value, step );
    }
  }
}
