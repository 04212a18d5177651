/*
 * Publishes EditMenuChangeRequest, whose handlers receive an Int32 array and the IEditMenu.
 */
namespace Agilent.BELDEREX.GuiModels
{
	public interface IEditMenuChangeRequestReporter
	{
		#region Events -----------------------------------------------------
		event EditMenuChangeRequestEventHandler EditMenuChangeRequest;
		#endregion Events
	}
}
