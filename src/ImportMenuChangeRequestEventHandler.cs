/*
 * Handler receiving an integer list together with the import menu it concerns.
 */
namespace Agilent.BELDEREX.GuiModels
{
    public delegate void ImportMenuChangeRequestEventHandler(int[] list, IImportMenu menu);
}
