/*
 * Text-field coordinator that also coordinates a numeric keypad and binds the field to an
 * INumericProxy. It carries a text interceptor and a step storage for mouse-wheel steps, and
 * ValidateFieldWithoutReport runs validation without reporting. IsEditSelectAll is a property,
 * although it sits in the Methods region.
 */
using System.Windows.Forms;
using Agilent.BELDEREX.GuiModels;

namespace Agilent.BELDEREX.GuiModels
{
	public interface INumericTextFieldCoordinator :	ITextFieldCoordinator,
													IKeypadCoordinator
	{
		#region Properties -------------------------------------------------
		INumericProxy Proxy { get; set; }
		INumericTextFieldInterceptor Interceptor { get; set; }
		INumericValueStepStorage MouseWheelStepStorage { get; set; }
		#endregion Properties

		#region Methods ----------------------------------------------------
		void ValidateFieldWithoutReport();
		bool IsEditSelectAll { get; set; }
		#endregion Methods
	}
}
