/*
 * Tests ProgressIndicatorLauncher from a worker thread, with the indicator form running on a
 * thread of its own. Every read of the form's controls therefore goes through Invoke (OnUi). The
 * first indicator is stepped, given a message and ended. A second indicator from the same launcher
 * is then cancelled through its Cancel button, which must set IsAborting and change the label.
 * NullProgressIndicatorForm is checked to take every call and report OK without aborting.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using Agilent.BELDEREX.GuiModels;
using Xunit;

namespace GuiModels.Tests {
  public class ProgressIndicatorTests {
    static T OnUi<T>( Control form, Func<T> get ) {
      // Invoke runs get on the form's thread and hands back its result as an object, which is cast
      // back to T.
      return (T)form.Invoke( get );
    }

    static Control Find( Control form, string name ) {
      // Indexing [0] throws if no control has that name.
      return form.Controls.Find( name, true )[0];
    }

    static void WaitClosed( Form form ) {
      // Polls for up to 100 × 50 ms = 5 s and stops early once the form is hidden.
      for( int i = 0; i < 100 && form.Visible; i++ ) Thread.Sleep( 50 );
      Thread.Sleep( 300 );  // lets the launcher's thread clear its indicator after the dialog returns
    }

    [Fact]
    public void LauncherShowsStepsCancelsAndShowsAgain() {
      // The launcher waits without limit for its form, so the host side runs under a time limit.
      Assert.True( Task.Run( (Action)ShowStepCancelAndShowAgain ).Wait( 20000 ) );
    }

    static void ShowStepCancelAndShowAgain() {
      var launcher = new ProgressIndicatorLauncher();
      IProgressIndicator first = launcher.ShowProgressIndicator();
      var form = (Form)first;
      first.Begin( 0, 3 );
      first.SetMessage( "Loading" );
      // Three steps over the range 0 to 3 bring the bar to its end value of 3.
      for( int i = 0; i < 3; i++ ) first.PerformStep();
      var bar = (ProgressBar)Find( form, "progressBar" );
      Assert.Equal( 3, OnUi( form, () => bar.Value ) );
      Assert.Equal( "Loading", OnUi( form, () => Find( form, "label" ).Text ) );
      Assert.False( first.IsAborting );
      first.End();
      WaitClosed( form );
      Assert.False( form.Visible );

      IProgressIndicator second = launcher.ShowProgressIndicator();
      // Each ShowProgressIndicator call gives a new indicator, even after the first has closed.
      Assert.NotSame( first, second );
      var form2 = (Form)second;
      second.Begin( 0, 10 );
      // The click is made on the form's thread because the button belongs to it.
      form2.Invoke( (MethodInvoker)( () => ( (Button)Find( form2, "button_Cancel" ) ).PerformClick() ) );
      Assert.True( second.IsAborting );
      Assert.Equal( "Canceling...", OnUi( form2, () => Find( form2, "label" ).Text ) );
      second.End();
      WaitClosed( form2 );
      Assert.False( form2.Visible );
    }

    [Fact]
    public void NullIndicatorDoesNothingAndNeverAborts() {
      IProgressIndicator indicator = new NullProgressIndicatorForm();
      Assert.Equal( DialogResult.OK, indicator.ShowDialog() );
      indicator.Begin( 0, 2 );
      indicator.PerformStepEvents( "step" );
      indicator.End();
      Assert.False( indicator.IsAborting );
    }
  }
}
