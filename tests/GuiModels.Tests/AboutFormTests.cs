/*
 * Shows AboutForm modally with two revision strings and lets a timer act inside the dialog's
 * message loop. The timer reads both revision labels, then closes the form by clicking OK or by
 * feeding Enter or Escape through PreProcessMessage, and records whether DialogResult was set.
 */
using System;
using System.Windows.Forms;
using Agilent.BELDEREX.GuiModels;
using Xunit;

namespace GuiModels.Tests {
  public class AboutFormTests {
    const int WM_KEYDOWN = 0x100;

    [Theory]
    [InlineData( Keys.None )]
    [InlineData( Keys.Enter )]
    [InlineData( Keys.Escape )]
    public void ShowsTheRevisionsAndClosesOnCloseEnterOrEsc( Keys key ) {
      using( var form = new AboutForm( "A.01.02", "B.03.04" ) )
      using( var timer = new Timer { Interval = 100 } ) {
        string firmware = null, easyExpert = null;
        bool closedByKey = false;
        timer.Tick += delegate {
          // Stopped first so the handler runs only once.
          timer.Stop();
          firmware = form.Controls["versionRevLabel"].Text;
          easyExpert = form.Controls["easyEXPERTRevLabel"].Text;
          if( key == Keys.None ) {
            ( (Button)form.Controls["okButton"] ).PerformClick();
          } else {
            Message msg = Message.Create( form.Handle, WM_KEYDOWN, (IntPtr)key, IntPtr.Zero );
            form.PreProcessMessage( ref msg );
          }
          closedByKey = form.DialogResult != DialogResult.None;
          // Closing by hand lets ShowDialog return, so a key that did nothing fails the assertion
          // instead of hanging the test.
          if( !closedByKey ) form.Close();
        };
        timer.Start();
        form.ShowDialog();
        Assert.Equal( "A.01.02", firmware );
        Assert.Equal( "B.03.04", easyExpert );
        Assert.True( closedByKey );
      }
    }
  }
}
