namespace Agilent.BELDEREX.GuiModels
{
    /// <summary>
    /// Default implitation of INumericValueStepper.
    /// </summary>
    public class DefaultNumericValueStepper : INumericValueStepper
    {
        private DefaultFullScaleQualifiedDoubleStepper fullScaleStepper;
        private DefaultQualifiedDoubleStepper stepper;

        /// <summary>
        /// Initializes a new instance of the <see cref="DefaultNumericValueStepper"/> class.
        /// </summary>
        public DefaultNumericValueStepper()
        {
            this.fullScaleStepper = new DefaultFullScaleQualifiedDoubleStepper();
            this.stepper = new DefaultQualifiedDoubleStepper();
        }

        /// <summary>
        /// Gets the DefaultFullScaleQualifiedDoubleStepper instance.
        /// </summary>
        public IFullScaleQualifiedDoubleStepper FullScaleStepper
        {
            get
            {
                return this.fullScaleStepper;
            }
        }

        /// <summary>
        /// Gets the DefaultQualifiedDoubleStepper instance.
        /// </summary>
        public IQualifiedDoubleStepper Stepper
        {
            get
            {
                return this.stepper;
            }
        }
    }
}
