/*
 * Handler receiving an integer list together with the run menu it concerns.
 */
namespace Agilent.BELDEREX.GuiModels
{
    public delegate void RunMenuChangeRequestEventHandler(int[] list, IRunMenu menu);
}
