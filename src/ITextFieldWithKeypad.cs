using System;
using System.Windows.Forms;

namespace Agilent.BELDEREX.GuiModels
{
    /// <summary>
    /// A text field that also raises ButtonClick, presumably from its keypad button.
    /// </summary>
    public interface ITextFieldWithKeypad : ITextField
    {
        event EventHandler ButtonClick;
    }
}
