using System;
using System.Collections.Generic;
using Agilent.BELDEREX.GuiModels;
using Agilent.BELDEREX.Nls;

namespace GuiModels.Tests {
  // Records what it is asked to show (a message text, an exception or an NlsMessage) instead of showing a box.
  class RecordingMessenger : IMessenger {
    public readonly List<object> Shown = new List<object>();
    public void Notify( string message ) { Shown.Add( message ); }
    public void Notify( string message, string caption ) { Shown.Add( message ); }
    public void Notify( Exception exception ) { Shown.Add( exception ); }
    public void Notify( SystemException exception ) { Shown.Add( exception ); }
    public void Notify( ApplicationException exception ) { Shown.Add( exception ); }
    public void Notify( NlsMessage message ) { Shown.Add( message ); }
    public void Notify( NlsException exception ) { Shown.Add( exception ); }
  }
}
