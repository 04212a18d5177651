/*
 * Whether applying a text field moves focus onward or keeps it there.
 */
namespace Agilent.BELDEREX.GuiModels
{
    public enum TextFieldApplyBehavior
    {
        FocusNext,
        Stay
    }
}
