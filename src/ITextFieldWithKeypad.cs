using System;
using System.Windows.Forms;

namespace Agilent.BELDEREX.GuiModels
{
    /// <summary>
    /// A text field that also raises ButtonClick when its keypad button is clicked.
    /// </summary>
    public interface ITextFieldWithKeypad : ITextField
    {
        event EventHandler ButtonClick;
    }
}
