/*
 * Defines the handler signature for events that carry MouseTrackedEventArgs data.
 */
using System.Windows.Forms ;

//
// Platform specific
//
using Agilent.BELDEREX.DataModels ;

namespace Agilent.BELDEREX.GuiModels
{
    public delegate void MouseTrackedEventHanlder(object sender, MouseTrackedEventArgs args) ;
}
