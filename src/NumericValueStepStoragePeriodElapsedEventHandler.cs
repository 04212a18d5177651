/*
 * Handler signature taking a sender and its storage-period-elapsed event arguments.
 */
using System;

namespace Agilent.BELDEREX.GuiModels
{
    public delegate void NumericValueStepStoragePeriodElapsedEventHandler(Object sender,
        NumericValueStepStoragePeriodElapsedEventArgs args);
}
