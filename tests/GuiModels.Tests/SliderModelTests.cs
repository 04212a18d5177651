/*
 * Tests that SliderModel keeps Min <= Value <= Max: moving a bound past Value drags Value along,
 * and a setting that breaks the rule is refused with ArgumentException and changes nothing. It
 * also checks the event order, where Changed comes before ValueChanged and ValueChanged follows
 * only when Value itself moves. FieldSetTraits is checked to paint a control with
 * ColorPallet.ControlBright.
 */
using System;
using System.Collections.Generic;
using Agilent.BELDEREX.GuiModels;
using Xunit;

namespace GuiModels.Tests {
  public class SliderModelTests {
    [Fact]
    public void MinAndMaxClampValueAndRaiseValueChangedOnlyThen() {
      var model = new SliderModel();
      var seen = new List<string>();
      model.Changed += ( s, e ) => seen.Add( "changed" );
      model.ValueChanged += ( s, e ) => seen.Add( "value " + model.Value );
      model.Max = 10;
      model.Value = 5;
      model.Min = 7;    // raises Value to the new Min
      model.Max = 8;    // Value still inside
      model.Max = 8;    // same value: nothing
      // Trace: Max=10 gives changed; Value=5 gives changed, value 5; Min=7 gives changed, value 7;
      // the first Max=8 gives changed; the repeat gives nothing.
      Assert.Equal( new[] { "changed", "changed", "value 5", "changed", "value 7", "changed" }, seen );
      model.Min = 0;
      model.Max = 3;    // lowers Value to the new Max
      Assert.Equal( 3, model.Value );
    }

    [Theory]
    [InlineData( "Min", -1 )]
    [InlineData( "Min", 11 )]
    [InlineData( "Max", 1 )]
    [InlineData( "Value", 1 )]
    [InlineData( "Value", 11 )]
    public void OutOfRangeIsRefusedAndLeavesTheModel( string property, int value ) {
      var model = new SliderModel { Max = 10 };
      // Value was 0 and is raised to the new Min, so the model starts at 2, 10, 2.
      model.Min = 2;
      var set = typeof( SliderModel ).GetProperty( property );
      // Reflection wraps the setter's exception in TargetInvocationException, so the real
      // ArgumentException is checked as the inner one.
      var error = Assert.Throws<System.Reflection.TargetInvocationException>( () => set.SetValue( model, value ) );
      Assert.IsType<ArgumentException>( error.InnerException );
      // A negative Min, a Min above Max, a Max below Min and a Value outside 2 to 10 all leave the
      // model as it was.
      Assert.Equal( new[] { 2, 10, 2 }, new[] { model.Min, model.Max, model.Value } );
    }

    [Fact]
    public void FieldSetTraitsPaintsTheControlBrightColor() {
      var panel = new System.Windows.Forms.Panel();
      new FieldSetTraits().ApplyTo( panel );
      Assert.Equal( ColorPallet.ControlBright, panel.BackColor );
    }
  }
}
