/*
 * Coordinator that ties a text field and keypad to a vector proxy, with a cancelable edit start.
 */
using System;
using System.ComponentModel;

namespace Agilent.BELDEREX.GuiModels
{
    public interface IVectorFieldCoordinator : ITextFieldCoordinator, IKeypadCoordinator
    {
        IVectorProxy Proxy { get; set; }
        event CancelEventHandler EditStarting;
        event EventHandler EditEnded;
    }
}
