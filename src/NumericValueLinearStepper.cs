using System;
using Agilent.BELDEREX.DataModels;

namespace Agilent.BELDEREX.GuiModels
{
    /// <summary>
    /// Provides helper methods for incrementing or decrementing of a numeric value.
    /// </summary>
    public class NumericValueLinearStepper
    {
        /// <summary>
        /// Step width used when both the value and its resolution are zero.
        /// </summary>
        private static readonly double defaultResolution = (1E-18);

        /// <summary>
        /// Initializes a new instance of the <see cref="NumericValueLinearStepper"/> class.
        /// </summary>
        public NumericValueLinearStepper()
        {
        }

        /// <summary>
        /// Increments a value.
        /// </summary>
        /// <param name="qd">A value to increment. The value is not assigned.</param>
        /// <param name="step">An increment value. The value is a positive integer.</param>
        /// <param name="rounded">When true, if a result has been rounded, the value is set to true. When false, if a result has been not rounded, the value is set to false.</param>
        public static IQualifiedDouble Increment(IQualifiedDouble qd, uint step, out bool rounded)
        {
            return IncrementAndDecrementWithRound(qd, step, true, out rounded);
        }

        /// <summary>
        /// Decrements a value.
        /// </summary>
        /// <param name="qd">A value to decrement. the value is not assigned.</param>
        /// <param name="step">A decrement value. the value is a positive integer.</param>
        /// <param name="rounded">When true, if a result has been rounded, the value is set to true. When false, if a result has been not rounded, the value is set to false.</param>
        public static IQualifiedDouble Decrement(IQualifiedDouble qd, uint step, out bool rounded)
        {
            return IncrementAndDecrementWithRound(qd, step, false, out rounded);
        }

        ///<summary>
        /// Gets the resolution.
        ///</summary>
        ///<remarks>
        /// Returns the largest value between the value specified by setting the resolution to the QualifiedDouble type and the minimum resolution value calculated from the significant digit and the value.
        ///</remarks>
        ///<param name="qd">The value whose resolution is calculated.</param>
        ///<exception cref="System.ArgumentNullException">
        /// qd is null.
        ///</exception>
        ///<returns>Resolution value.</returns>
        public static double GetResolution(IQualifiedDouble qd)
        {
            if (qd == null)
            {
                throw new ArgumentNullException();
            }
            
            double resolution = qd.Resolution;

            if (qd.Value != 0.0 && !Double.IsInfinity(qd.Value) && !Double.IsNaN(qd.Value))
            {
                int roundPosition = DecimalConverter.CalcExponent(qd.Value);
                // Digits are capped at 16 because a double holds no more.
                int significantDigits = qd.SignificantDigits > 16 ? 16 : qd.SignificantDigits;
                // For 123.4 with 4 digits, the exponent is 2 and the resolution is 10^(2+1-4) =
                // 0.1.
                resolution = System.Math.Pow(10, roundPosition + 1 - significantDigits);
            }

            return (qd.Resolution >= resolution) ? qd.Resolution : resolution;
        }


        private static IQualifiedDouble IncrementAndDecrementWithRound(IQualifiedDouble qd, uint step, bool increment, out bool rounded)
        {
            if (qd == null)
            {
                throw new ArgumentNullException();
            }

            int significantDigits = qd.SignificantDigits;
            double resolution = qd.Resolution;

            if (qd.Value != 0.0 && !Double.IsInfinity(qd.Value) && !Double.IsNaN(qd.Value))
            {
                int roundPosition = DecimalConverter.CalcExponent(qd.Value);

                // The step is based on at most 3 significant digits, e.g. 1234 steps by 10.
                if (significantDigits > 3)
                {
                    significantDigits = 3;
                }

                resolution = System.Math.Pow(10, roundPosition + 1 - significantDigits);
            }

            // Works on a clone, so the input is left unchanged.
            IQualifiedDouble result = (IQualifiedDouble)qd.Clone();
            double step_width;

            if (qd.Resolution >= resolution)
            {
                step_width = (qd.Value == 0 && qd.Resolution == 0) ? defaultResolution : qd.Resolution;
                rounded = false;
            }
            else
            {
                step_width = resolution;
                // When the derived resolution is coarser, the value is rounded first, e.g. 1234
                // becomes 1230 and then 1240.
                result.Value = DecimalConverter.Round(qd.Value, significantDigits);
                rounded = true;
            }

            // The step width is multiplied by the step count.
            result.Value += (increment ? step_width : -step_width) * step;
            return result;
        }
    }
}
