using System;

namespace Agilent.BELDEREX.GuiModels
{
    /// <summary>
    /// Provides data for the StoragePeriodElapsed event.
    /// </summary>
    public class NumericValueStepStoragePeriodElapsedEventArgs : EventArgs
    {
        private int step;

        /// <summary>
        /// Initializes a new instance of the NumericValueStepStoragePeriodElapsedEventArgs class with specify step.
        /// </summary>
        /// <param name="step">The step is storaged.</param>
        public NumericValueStepStoragePeriodElapsedEventArgs(int step)
        {
            this.step = step;
        }

        /// <summary>
        /// Gets the step is storaged.
        /// </summary>
        public int Step
        {
            get
            {
                return this.step;
            }
        }
    }
}
