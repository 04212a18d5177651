/*
 * Checks the data-model helpers by value: UnitPrefixConverter's prefixed text in both directions,
 * DecimalConverter's exponent and significant-digit rounding, cloning and printing of qualified
 * doubles, descriptor equality and lookup, the column-wise table, TSV and CSV conversion, and the
 * linear and 1-2-5 steppers. Culture-sensitive cases switch the thread to de-DE and restore the
 * old culture in finally.
 */
using System;
using System.Globalization;
using System.Threading;
using Agilent.BELDEREX.DataModels;
using Agilent.BELDEREX.GuiModels;
using Xunit;

namespace GuiModels.Tests {
  public class DataModelsTests {
    /// <summary>
    /// Uses a relative tolerance of 1e-12 of expected; when expected is 0, only an exact match
    /// passes.
    /// </summary>
    static void Near( double expected, double actual ) {
      Assert.True( Math.Abs( expected - actual ) <= 1e-12 * Math.Abs( expected ), expected + " != " + actual );
    }

    /// <summary>
    /// Arguments are in the order value, significant digits, resolution, always with a valid
    /// qualifier.
    /// </summary>
    static QualifiedDouble Qd( double value, int digits, double resolution ) {
      return new QualifiedDouble( value, digits, resolution, new ValidValidityQualifier() );
    }

    /// <summary>
    /// Digits and resolution both cut the value before the prefix is chosen. 1234.5678 at 3 digits
    /// becomes 1230, printed "1.23 k". 0.123456 at resolution 0.001 becomes 0.123, printed "123 m".
    /// 999.96 at 4 digits rounds to 1000 and moves up to "1 k". Values with no prefix still end
    /// with a space.
    /// </summary>
    [Theory]
    [InlineData( 0.0015, 16, 0.0, "1.5 m" )]
    [InlineData( 1.0, 16, 0.0, "1 " )]
    [InlineData( -25000.0, 16, 0.0, "-25 k" )]
    [InlineData( 1234.5678, 3, 0.0, "1.23 k" )]
    [InlineData( 0.123456, 16, 0.001, "123 m" )]
    [InlineData( 999.96, 4, 0.0, "1 k" )]
    [InlineData( 4.7e-7, int.MaxValue, 0.0, "470 n" )]
    [InlineData( 0.0, 16, 0.0, "0 " )]
    public void ConvertToStringGivesPrefixedTextThatReadsBack( double value, int digits, double resolution, string expected ) {
      CultureInfo culture = Thread.CurrentThread.CurrentCulture;
      try {
        // de-DE uses a comma as its decimal separator, so the expected dots show that the text
        // does not follow the thread culture.
        Thread.CurrentThread.CurrentCulture = new CultureInfo( "de-DE" );
        string text = UnitPrefixConverter.ConvertToString( Qd( value, digits, resolution ) );
        Assert.Equal( expected, text );
        double back = UnitPrefixConverter.ConvertToDouble( text );
        // Reading back need not give the original value (1234.5678 comes back as 1230), only a
        // value that prints the same text.
        Assert.Equal( UnitPrefixConverter.ConvertToString( Qd( back, digits, resolution ) ), text );
      } finally {
        Thread.CurrentThread.CurrentCulture = culture;
      }
    }

    /// <summary>
    /// Spaces are allowed around the number and the prefix. A lone trailing "E" is the exa prefix,
    /// giving 1e18, while "E3" followed by digits is an exponent.
    /// </summary>
    [Theory]
    [InlineData( "1.5m", 0.0015 )]
    [InlineData( " 10 k ", 10000.0 )]
    [InlineData( "2u", 2e-6 )]
    [InlineData( "-3.3E3", -3300.0 )]
    [InlineData( "1E", 1e18 )]
    public void ConvertToDoubleReadsNumbersWithAnOptionalPrefix( string text, double expected ) {
      Assert.Equal( expected, UnitPrefixConverter.ConvertToDouble( text ) );
    }

    [Theory]
    [InlineData( "abc" )]
    [InlineData( "m" )]
    [InlineData( "1.5x" )]
    [InlineData( "1,5" )]
    [InlineData( "" )]
    public void ConvertToDoubleThrowsFormatExceptionForNonNumbers( string text ) {
      Assert.Throws<FormatException>( () => UnitPrefixConverter.ConvertToDouble( text ) );
    }

    /// <summary>
    /// Only the last character is examined, so a trailing space or digit gives None.
    /// </summary>
    [Theory]
    [InlineData( "1.5m", UnitPrefix.Milli )]
    [InlineData( "3M", UnitPrefix.Mega )]
    [InlineData( "4\u00B5", UnitPrefix.Micro )]
    [InlineData( "7p", UnitPrefix.Pico )]
    [InlineData( "1.5", UnitPrefix.None )]
    [InlineData( "1 ", UnitPrefix.None )]
    [InlineData( "", UnitPrefix.None )]
    public void SearchUnitPrefixNamesThePrefixOfTheLastCharacter( string text, UnitPrefix expected ) {
      Assert.Equal( expected, UnitPrefixConverter.SearchUnitPrefix( text ) );
    }

    /// <summary>
    /// The exponent is the floor of log10 of the magnitude: 1000 gives exactly 3, the double just
    /// below 1000 gives 2, and the sign is ignored.
    /// </summary>
    [Theory]
    [InlineData( 1000.0, 3 )]
    [InlineData( 999.9999999999999, 2 )]
    [InlineData( 0.001, -3 )]
    [InlineData( 1e-15, -15 )]
    [InlineData( -1e21, 21 )]
    [InlineData( 5.0, 0 )]
    public void CalcExponentIsExactAtPowersOfTen( double value, int expected ) {
      Assert.Equal( expected, DecimalConverter.CalcExponent( value ) );
    }

    /// <summary>
    /// Rounding keeps significant digits, not decimals: 1234 at 3 digits is 1230. 1.25 is exact in
    /// binary and still becomes 1.3, so this half rounds up rather than to even, and 99.96 at 3
    /// digits carries to 100.
    /// </summary>
    [Theory]
    [InlineData( 1234.0, 3, 1230.0 )]
    [InlineData( -0.012345, 2, -0.012 )]
    [InlineData( 1.25, 2, 1.3 )]
    [InlineData( 99.96, 3, 100.0 )]
    [InlineData( 1.23456789, 16, 1.23456789 )]
    public void RoundKeepsSignificantDigits( double value, int digits, double expected ) {
      Assert.Equal( expected, DecimalConverter.Round( value, digits ) );
    }

    [Fact]
    public void QualifiedDoublesCloneApartAndPrintInvariantly() {
      CultureInfo culture = Thread.CurrentThread.CurrentCulture;
      try {
        Thread.CurrentThread.CurrentCulture = new CultureInfo( "de-DE" );
        var full = new FullScaleQualifiedDouble( 1.5 );
        // Clone gives an independent object of the same runtime type, so changing the copy leaves
        // full at 1.5.
        var copy = (IQualifiedDouble)full.Clone();
        copy.Value = 7;
        Assert.Equal( 1.5, full.Value );
        Assert.IsType<FullScaleQualifiedDouble>( copy );
        Assert.Equal( "1.5", full.ToString() );
        var count = new IntegralQualifiedDouble();
        count.Value = 2.5;
        // An integral value of 2.5 prints as "3", and "1.5" printed under de-DE shows that
        // ToString ignores the thread culture.
        Assert.Equal( "3", count.ToString() );
      } finally {
        Thread.CurrentThread.CurrentCulture = culture;
      }
    }

    /// <summary>
    /// Descriptors compare and hash by name, case-sensitively. The set prints its names joined by
    /// ", ", and DescriptorFinder.Find returns the stored instance only on an exact name match.
    /// </summary>
    [Fact]
    public void DescriptorsAreTheirNames() {
      var set = new DescriptorSet();
      set.Add( new Descriptor( "A" ) );
      set.Add( new Descriptor( "B" ) );
      set.Add( new Descriptor( "C" ) );
      var other = new Descriptor( "B" );

      Assert.Equal( new Descriptor( "B" ), other );
      Assert.Equal( new Descriptor( "B" ).GetHashCode(), other.GetHashCode() );
      Assert.NotEqual( new Descriptor( "b" ), other );
      Assert.Equal( 1, Array.IndexOf( set.ToArray(), other ) );
      Assert.Equal( 1, set.IndexOf( other ) );
      Assert.False( set.Contains( new Descriptor( "D" ) ) );
      Assert.Equal( "A, B, C", set.ToString() );
      Assert.Same( set[2], DescriptorFinder.Find( "C", set ) );
      Assert.Null( DescriptorFinder.Find( "C ", set ) );
      Assert.Equal( "", new Descriptor().ToString() );
    }

    /// <summary>
    /// The indexer returns a column, so Length counts columns (2) and Depth counts the values in
    /// each (3). The constructor copies its source: writing 60 into the table leaves source at 6.
    /// </summary>
    [Fact]
    public void TableIsHeldByColumnAndResizesAndRemovesRanges() {
      var source = new[] { new[] { 1.0, 2.0, 3.0 }, new[] { 4.0, 5.0, 6.0 } };
      var table = new QualifiedDoubleTable( source, new QualifiedDouble() );
      Assert.Equal( 2, table.Length );
      Assert.Equal( 3, table.Depth );
      table[1][2] = 60;
      Assert.Equal( 60, table[1][2] );
      Assert.Equal( 6, source[1][2] );

      // Growing fills the new cells, in both directions, with the given value, here -1.
      table.Resize( 3, 4, -1 );
      Assert.Equal( new[] { 1.0, 2.0, 3.0, -1.0 }, table[0] );
      Assert.Equal( new[] { -1.0, -1.0, -1.0, -1.0 }, table[2] );
      table.Resize( 2, 2 );
      Assert.Equal( new[] { 4.0, 5.0 }, table[1] );
      // Growing back after a cut does not bring back the old 6; without a fill value the new cell
      // is 0.
      table.Resize( 2, 3 );
      Assert.Equal( 0, table[1][2] );

      // Removes index 0 from every column, so [4, 5, 0] becomes [5, 0]; RemoveRangeLengthwise then
      // drops whole columns.
      table.RemoveRangeDepthwise( 0, 1 );
      Assert.Equal( new[] { 5.0, 0.0 }, table[1] );
      table.RemoveRangeLengthwise( 0, 1 );
      Assert.Equal( 1, table.Length );
      Assert.Equal( new[] { 5.0, 0.0 }, table[0] );
      // Depth is now 2, so removing two values starting at index 1 runs past the end.
      Assert.Throws<ArgumentOutOfRangeException>( () => table.RemoveRangeDepthwise( 1, 2 ) );

      var vector = new QualifiedDoubleTable( new double[0], new QualifiedDouble() );
      Assert.Equal( 0, vector.Depth );
    }

    /// <summary>
    /// Text has one line per depth index and one field per column, so three columns of two values
    /// give two lines of three.
    /// </summary>
    [Fact]
    public void TsvAndCsvReadRowsIntoColumnsAndReadBack() {
      var data = new[] { new[] { 1.5, -2e-9 }, new[] { 0.1, 3.0 }, new[] { 7.0, 8.0 } };
      string tsv = TsvConverter.ToString( data );
      Assert.Equal( "1.5\t0.1\t7\r\n-2E-09\t3\t8", tsv );
      // A trailing line break is accepted on read, and every value, including -2E-09, comes back
      // exactly.
      Assert.Equal( data, TsvConverter.ToDoubleArray( tsv + "\r\n" ) );
      Assert.Equal( data, CsvConverter.ToDoubleArray( "1.5, 0.1, 7\n-2E-09, 3, 8" ) );

      // Tabs are not CSV separators, and ragged rows, prefixed numbers and empty text all throw.
      Assert.Throws<FormatException>( () => CsvConverter.ToDoubleArray( tsv ) );
      Assert.Throws<FormatException>( () => TsvConverter.ToDoubleArray( "1\t2\n3" ) );
      Assert.Throws<FormatException>( () => TsvConverter.ToDoubleArray( "1.5m" ) );
      Assert.Throws<FormatException>( () => CsvConverter.ToDoubleArray( "" ) );
    }

    /// <summary>
    /// Without a resolution, the step is one unit in the third significant digit. 1234 is first
    /// rounded to 1230, which sets wasRounded, then moved by 10 to 1240 or 1220. With resolution
    /// 0.1 the step is the resolution and no rounding is reported. Zero steps to plus or minus
    /// 1e-18.
    /// </summary>
    [Theory]
    [InlineData( 1234.0, 16, 0.0, true, 1240.0, 1220.0 )]
    [InlineData( 1.5, 16, 0.1, false, 1.6, 1.4 )]
    [InlineData( 0.0, 16, 0.0, false, 1e-18, -1e-18 )]
    public void LinearStepperStepsByThreeDigitsOrTheResolution( double value, int digits, double resolution, bool rounded, double up, double down ) {
      IQualifiedDoubleStepper stepper = new DefaultNumericValueStepper().Stepper;
      QualifiedDouble qd = Qd( value, digits, resolution );
      bool wasRounded;

      Near( up, stepper.Increment( qd, 1, out wasRounded ).Value );
      Assert.Equal( rounded, wasRounded );
      Near( down, stepper.Decrement( qd, 1, out wasRounded ).Value );
      // Stepping returns a new value and leaves its argument unchanged.
      Assert.Equal( value, qd.Value );
      // Four steps of 10 from the rounded 1230 give 1270.
      Near( 1270.0, stepper.Increment( Qd( 1234, 16, 0 ), 4, out wasRounded ).Value );
    }

    /// <summary>
    /// Steps follow 1, 2, 5 across decades, each walk starting from the same value. A value off the
    /// sequence, such as 3.3, goes up to 5 and down to 1. For -1, Increment moves toward zero and
    /// Decrement away from it.
    /// </summary>
    [Theory]
    [InlineData( 1.0, new[] { 2.0, 5.0, 10.0, 20.0 }, new[] { 0.5, 0.2, 0.1, 0.05 } )]
    [InlineData( 1000.0, new[] { 2000.0, 5000.0 }, new[] { 500.0, 200.0 } )]
    [InlineData( 3.3, new[] { 5.0, 10.0 }, new[] { 1.0, 0.5 } )]
    [InlineData( -1.0, new[] { -0.5, -0.2 }, new[] { -2.0, -5.0 } )]
    [InlineData( 0.0, new[] { 1e-18, 2e-18 }, new[] { -1e-18, -2e-18 } )]
    public void DecadeStepperWalksOneTwoFive( double value, double[] ups, double[] downs ) {
      IFullScaleQualifiedDoubleStepper stepper = new DefaultNumericValueStepper().FullScaleStepper;
      IQualifiedDouble up = new FullScaleQualifiedDouble( value ), down = new FullScaleQualifiedDouble( value );
      for ( int i = 0; i < ups.Length; i++ ) {
        up = stepper.Increment( up, 1 );
        down = stepper.Decrement( down, 1 );
        Near( ups[i], up.Value );
        Near( downs[i], down.Value );
      }
    }
  }
}
