/*
 * Single-method contract through which an object is handed an IItemizer.
 */
namespace Agilent.BELDEREX.GuiModels
{
	public interface IItemizing
	{
		#region Methods ----------------------------------------------------
		void SetItemizer(IItemizer itemizer);
		#endregion Methods
	}
}
