/*
 * Bundles two steppers: one full-scale stepper without rounding output and one that reports
 * rounding.
 */
namespace Agilent.BELDEREX.GuiModels
{
	public interface INumericValueStepper
	{
		#region Properties -------------------------------------------------
		IFullScaleQualifiedDoubleStepper FullScaleStepper { get; }
		IQualifiedDoubleStepper Stepper { get; }
		#endregion Properties
	}
}
