/*
 * Single-method contract through which an object is handed an IMessenger.
 */
namespace Agilent.BELDEREX.GuiModels
{
	public interface IMessaging
	{
		#region Methods ----------------------------------------------------
		void SetMessenger(IMessenger messenger);
		#endregion Methods
	}
}
