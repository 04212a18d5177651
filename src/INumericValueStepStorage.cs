/*
 * Contract for buffering integer steps passed to Store over a period given in milliseconds. It
 * raises StoragePeriodElapsed, offers ForceElapsed to trigger that event early, and takes a
 * Control through SetSynchronizingObject for event delivery.
 */
using System.Windows.Forms;

namespace Agilent.BELDEREX.GuiModels
{
	public interface INumericValueStepStorage
	{
		#region Properties -------------------------------------------------
		int StoragePeriodOfMillsecond { get; }
		#endregion Properties

		#region Events -----------------------------------------------------
		event NumericValueStepStoragePeriodElapsedEventHandler StoragePeriodElapsed;
		#endregion Events

		#region Methods ----------------------------------------------------
		void Store(int step);
		void ForceElapsed();
		void SetSynchronizingObject(Control sync);
		#endregion Methods
	}
}
