/*
 * Four parameterless actions a view menu can invoke, one per test kind.
 */
namespace Agilent.BELDEREX.GuiModels
{
    public interface IViewMenu
    {
        void AppTest();
        void ClassicTest();
        void TracerTest();
        void QuickTest();
    }
}
