/*
 * Handler receiving an integer list together with the file new/open menu.
 */
namespace Agilent.BELDEREX.GuiModels
{
    public delegate void NewOpenMenuChangeRequestEventHandler(int[] list, IFileNewOpenMenu menu);
}
