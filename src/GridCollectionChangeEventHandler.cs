/*
 * Grid collection change signature taking a sender and GridCollectionChangeEventArgs.
 */
namespace Agilent.BELDEREX.GuiModels
{
	public delegate void GridCollectionChangeEventHandler(
					object sender, GridCollectionChangeEventArgs args);
}
