/*
 * Contract for an object that mediates a single text field: it raises focus, text and value
 * events, exposes field state, and can focus or validate it.
 */
using System;
using System.Windows.Forms;
using Agilent.BELDEREX.Nls;

namespace Agilent.BELDEREX.GuiModels
{
    public interface ITextFieldCoordinator
    {
        event EventHandler GotFocus;
        event EventHandler LostFocus;
        event EventHandler ValueChanged;
        event EventHandler TextChanged;

        IMessenger Messenger { get; set;}
        IItemizer  Itemizer  { get; set;}

        string FieldText    { get; }
        bool FieldEnabled   { get; set; }
        bool FieldFocused   { get; }

        bool FocusField();
        void ValidateField();
    }

}
