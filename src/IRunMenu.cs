/*
 * Single parameterless run-menu command, DataRecall.
 */
namespace Agilent.BELDEREX.GuiModels
{
	public interface IRunMenu
	{
		#region Methods ----------------------------------------------------
		void DataRecall();
		#endregion Methods
	}
}
