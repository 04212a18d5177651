/*
 * Handler receiving only an integer list, with no menu argument.
 */
namespace Agilent.BELDEREX.GuiModels
{
    public delegate void ViewMenuChangeRequestEventHandler(int[] list);
}
