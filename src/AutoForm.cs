/*
 * Form base that notices a Windows session-end request and closes itself afterwards, letting
 * subclasses decide whether that close is cancelled.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;


namespace Agilent.BELDEREX.GuiModels {

  public class AutoForm : System.Windows.Forms.Form{
    private const int WM_QUERYENDSESSION = 0x0011;
    private volatile bool sessionEnding;

    protected AutoForm(){
      sessionEnding = false;
    }

    public bool SessionEnding{
      get{
	return sessionEnding;
      }
    }
    protected virtual bool CancelClosingOnSessionEnding(){
      return false;
    }
    protected virtual void OnSessionEnding(){
      // BeginInvoke posts Close so it runs after the current message has been handled.
      BeginInvoke(new MethodInvoker(Close));
    }

    protected override void OnClosing(CancelEventArgs e){
      base.OnClosing(e);
      if(sessionEnding){
	e.Cancel = CancelClosingOnSessionEnding();
      }
    }

    protected override void WndProc(ref Message message){
      if(message.Msg == WM_QUERYENDSESSION){
	// A result of 1 lets the session end; the flag is set before OnSessionEnding so that OnClosing
	// sees it when the posted Close runs.
	message.Result = new IntPtr(1);
	sessionEnding = true;
	OnSessionEnding();
      }
      base.WndProc(ref message);
    }
  }
} // End of namespace.
