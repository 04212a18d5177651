using System;
using Agilent.BELDEREX.DataModels;

namespace Agilent.BELDEREX.GuiModels
{
    /// <summary>
    /// Increment or decrement the value along the decade sequence.<br />
    /// The allowed mantissas are 1, 2, and 5.
    /// </summary>
    public class NumericValueDecade3Stepper
    {
        //Minimum exponent, used when the value is zero.
        private const int MIN_DIGITS = -18;
        
        
        /// <summary>
        /// Constructor.
        /// </summary>
        public NumericValueDecade3Stepper() 
        {
        }
        
        /// <summary>
        /// Increment the value.
        /// </summary>
        /// <param name="qd">QualifiedDouble value.</param>
        /// <param name="step">A step value.</param>
        /// <returns>The result to increment.</returns>
        public static IQualifiedDouble Increment(IQualifiedDouble qd, uint step)
        {
            // The value is changed in place and the same instance is returned; a step of n makes n
            // steps along the sequence.
            for (uint i = 1; i < step; i++)
            {
                Increment(qd, 1);
            }
            double value = qd.Value;
            
            //if specification value is infinity ore NaN, it does'nt support this exapmle.
            if (!Double.IsInfinity(value) && !Double.IsNaN(value))
            {
                double powerOfTen;
                double mantissa, exponent;
                
                // From zero, stepping starts at 1e-18.
                if (value == 0.0)
                {
                    exponent = MIN_DIGITS; //-18
                    powerOfTen = Math.Pow(10, exponent);
                    mantissa = 1.0;
                }
                else
                {
                    exponent = DecimalConverter.CalcExponent(value);
                    powerOfTen = System.Math.Pow(10, exponent);
                    mantissa = System.Math.Abs(value) / powerOfTen; //get a mantissa.

                    // The 1.9 and 4.9 thresholds treat mantissas slightly below 2 or 5 as already
                    // on that step. For positive values, 1 becomes 2, 2 becomes 5 and 5 becomes
                    // 10.
                    if (mantissa < 1.9)
                    {
                        if (qd.Value >= 0)
                        {
                            mantissa = 2;
                        }
                        else if (exponent > MIN_DIGITS)
                        {
                            mantissa = 5;
                            powerOfTen = Math.Pow(10, exponent - 1);
                        }
                        else
                        {
                            mantissa = 0;
                            powerOfTen = Math.Pow(10, 0);
                        }
                    }
                    else if (mantissa >= 1.9 && mantissa < 4.9)
                    {
                        mantissa = (qd.Value < 0) ? 1 : 5;
                    }
                    else if (mantissa >= 4.9)
                    {
                        if (qd.Value >= 0)
                        {
                            mantissa = 1;
                            powerOfTen = Math.Pow(10, exponent + 1);
                        }
                        else
                        {
                            mantissa = 2;
                        }
                    }
                }

                value = mantissa * powerOfTen;
                // The sign of the input is kept, so a negative value moves toward zero rather than
                // changing sign.
                qd.Value = (qd.Value < 0.0) ? -value : value;
            }

            return qd;
        }

        /// <summary>
        /// Decrement the value.
        /// </summary>
        /// <param name="qd">QualifiedDouble value.</param>
        /// <param name="step">A step value.</param>
        /// <returns>The result to decrement.</returns>
        public static IQualifiedDouble Decrement(IQualifiedDouble qd, uint step)
        {
            for (uint i = 1; i < step; i++)
            {
                Decrement(qd, 1);
            }
            double value = qd.Value;

            //if specification value is infinity ore NaN, it does'nt support this exapmle.
            if(!Double.IsInfinity(value) && !Double.IsNaN(value))
            {
                double powerOfTen;
                double mantissa, exponent;
                
                if (value == 0.0)
                {
                    exponent = MIN_DIGITS; //-18
                    powerOfTen = Math.Pow(10, exponent);
                    mantissa = 1.0;
                }
                else
                {
                    exponent = DecimalConverter.CalcExponent(value);
                    powerOfTen = System.Math.Pow(10, exponent);
                    mantissa = System.Math.Abs(value) / powerOfTen; //get a mantissa.

                    // Mirror of Increment: for positive values 5 becomes 2, 2 becomes 1 and 1
                    // becomes 0.5 of its decade.
                    if (mantissa >= 4.9)
                    {
                        if (qd.Value >= 0)
                        {
                            mantissa = 2;
                        }
                        else
                        {
                            mantissa = 1;
                            powerOfTen = Math.Pow(10, exponent + 1);
                        }
                    }
                    else if (mantissa >= 1.9 && mantissa < 4.9)
                    {
                        mantissa = (qd.Value < 0) ? 5 : 1;
                    }
                    else if (mantissa < 1.9)
                    {
                        if (qd.Value >= 0)
                        {
                            // At the lowest exponent a positive value drops to zero instead of
                            // going below 1e-18.
                            if (exponent > MIN_DIGITS)
                            {
                                mantissa = 5;
                                powerOfTen = Math.Pow(10, exponent - 1);
                            }
                            else
                            {
                                mantissa = 0;
                                powerOfTen = Math.Pow(10, 0);
                            }
                        }
                        else
                        {
                            mantissa = 2;
                        }
                    }
                }
                
                value = mantissa * powerOfTen;
                // Zero uses <= so it steps down to -1e-18.
                qd.Value = (qd.Value <= 0.0) ? -value : value;
            }

            return qd;
        }   
    }
}
