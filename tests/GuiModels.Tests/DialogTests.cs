/*
 * Drives the property, item-selector and wait dialogs modally. Each test queues its checks with
 * Ui.WhenShown, and the queued code reads controls and then closes the dialog, because ShowDialog
 * does not return until the dialog is closed. Values are copied into locals inside the callback
 * and asserted after ShowDialog returns. One PropertyDialog is reused across several showings, so
 * each setter must change the title and page of a dialog that was already shown and closed.
 */
using System;
using System.Threading;
using System.Windows.Forms;
using Agilent.BELDEREX.GuiModels;
using Xunit;

namespace GuiModels.Tests {
  public class DialogTests {
    /// <summary>
    /// Finds the page by name anywhere under root, then the box by name under that page, and
    /// returns its text; a name that matches nothing makes the [0] index throw, which fails the
    /// test.
    /// </summary>
    static string Text( Control root, string page, string box ) {
      return root.Controls.Find( page, true )[0].Controls.Find( box, true )[0].Text;
    }

    [Fact]
    public void PropertyDialogShowsFileThenWorkspacePageAndClosingKeepsItForReuse() {
      using ( var dialog = new PropertyDialog() ) {
        // 1536 bytes is 1.5 × 1024, hence "1.5 KB (1,536 Bytes)" below; a count of 3 puts ", ..."
        // after the file name in the title.
        dialog.SetMyFavoriteProperty( 3, "a.xml", PropertyDialog.Type.MyFavorite, 1536, 4096, DateTime.Now, "R" );
        string title = null, type = null, size = null;
        Ui.WhenShown( dialog, () => {
          title = dialog.Text;
          type = Text( dialog, "propertyItemsUI", "fileTypeTextBox" );
          size = Text( dialog, "propertyItemsUI", "fileSizeTextBox" );
          dialog.Close();
        } );
        dialog.ShowDialog();
        Assert.Equal( "a.xml, ... Properties", title );
        Assert.Equal( "My Favorite", type );
        Assert.Equal( "1.5 KB (1,536 Bytes)", size );

        // Switches the same dialog to the workspace page; 1048576 bytes is 1024 × 1024, shown as 1
        // MB.
        dialog.SetWorkspaceProperty( "ws", 1, 2, 3, 1048576, 500 );
        bool workspaceShown = false, itemsShown = true;
        Ui.WhenShown( dialog, () => {
          workspaceShown = dialog.Controls.Find( "propertyWorkspaceItemsUI", true )[0].Visible;
          itemsShown = dialog.Controls.Find( "propertyItemsUI", true )[0].Visible;
          ( (Button)dialog.CancelButton ).PerformClick();
        } );
        // Closing through the CancelButton must hide the dialog without disposing it, since its
        // title and page are still read after ShowDialog returns.
        dialog.ShowDialog();
        Assert.True( workspaceShown );
        Assert.False( itemsShown );
        Assert.Equal( "Workspace Properties", dialog.Text );
        Assert.Equal( "1 MB (1,048,576  Bytes)", Text( dialog, "propertyWorkspaceItemsUI", "fileSizeTextBox" ) );
      }
    }

    [Fact]
    public void PropertyDialogClosedAfterShowDialogLeavesTheHostWorkingAndShowsTheNewPagesNextTime() {
      using ( var dialog = new PropertyDialog() ) {
        var shown = new System.Collections.Generic.List<string>();
        var button = new Button { Text = "Properties", Bounds = new System.Drawing.Rectangle( 10, 10, 100, 30 ) };
        button.Click += ( s, e ) => {
          // The first click sets a.xml and the second b.xml, because shown grows by one with each
          // showing.
          dialog.SetApplicationProperty( 1, shown.Count == 0 ? "a.xml" : "b.xml", PropertyDialog.Type.Application, 1023, 0, DateTime.Now, "" );
          Ui.WhenShown( dialog, () => {
            shown.Add( Text( dialog, "propertyItemsUI", "fileNameTextBox" ) );
            Ui.Tap( dialog.Controls.Find( "closeButton", true )[0], new System.Drawing.Point( 10, 10 ) );
          } );
          // Shown from inside the host's Click handler, owned by the host's form; the second Tap
          // below raises Click again only if this modal call has returned.
          dialog.ShowDialog( button.FindForm() );
        };
        using ( var host = Ui.Show( button ) ) {
          Ui.Tap( button, new System.Drawing.Point( 20, 10 ) );
          // Waits until the name is recorded and the dialog is hidden before tapping again, so the
          // two showings never overlap.
          Assert.True( Ui.PumpUntil( () => shown.Count == 1 && !dialog.Visible ) );
          Ui.Tap( button, new System.Drawing.Point( 20, 10 ) );   // the host reacts again
          Assert.True( Ui.PumpUntil( () => shown.Count == 2 && !dialog.Visible ) );
          Assert.Equal( new[] { "a.xml", "b.xml" }, shown );
        }
      }
    }

    [Theory]
    [InlineData( "Application", 3, "a.xml, ... Properties" )]
    [InlineData( "MyFavoriteGroup", 3, "a.xml Properties" )]
    [InlineData( "TestResults", 1, "a.xml Properties" )]
    public void PropertyDialogTitleFollowsTheCount( string kind, int count, string title ) {
      using ( var dialog = new PropertyDialog() ) {
        // Calls SetApplicationProperty, SetMyFavoriteGroupProperty or SetTestResultsProperty by
        // name with one argument list. The Type argument is always TestResults, so the type box
        // reads "Test Results" whichever setter ran. At count 3 only the Application setter adds
        // ", ..." to the title.
        typeof( PropertyDialog ).GetMethod( "Set" + kind + "Property" ).Invoke( dialog,
          new object[] { count, "a.xml", PropertyDialog.Type.TestResults, 1023L, 0L, DateTime.Now, "" } );
        Assert.Equal( title, dialog.Text );
        Assert.Equal( "Test Results", Text( dialog, "propertyItemsUI", "fileTypeTextBox" ) );
        // 1023 bytes is below 1024, so the size stays in bytes.
        Assert.Equal( "1,023 B (1,023 Bytes)", Text( dialog, "propertyItemsUI", "fileSizeTextBox" ) );
      }
    }

    [Fact]
    public void MultiItemSelectorReturnsTheCheckedItemsInTheirOrder() {
      var items = new object[] { "a", "b", "c", "d", "e" };
      // Starts with "d" checked out of five items; one more box is checked, and the result lists
      // "b" before "d", in item order rather than in the order they were checked.
      using ( var selector = new MultiItemSelector( items, new object[] { "d" } ) ) {
        Ui.WhenShown( selector, () => {
          ( (CheckBox)selector.Controls[1] ).Checked = true;
          selector.AcceptButton.PerformClick();
        } );
        Assert.Equal( DialogResult.OK, selector.ShowDialog() );
        Assert.Equal( new object[] { "b", "d" }, selector.GetSelectedItems() );
      }
    }

    [Fact]
    public void WaitIndicatorReturnsWhenWorkerEnds() {
      using ( var wait = new WaitIndicatorForm() ) {
        // The worker ends the indicator from another thread after 200 ms.
        var worker = new Thread( () => { Thread.Sleep( 200 ); wait.End(); } );
        worker.Start();
        Ui.Guard( wait );
        var watch = System.Diagnostics.Stopwatch.StartNew();
        wait.ShowDialog();
        // The 150 ms lower bound shows that ShowDialog waited for End instead of returning at
        // once, with slack for timer resolution; 2000 ms bounds the wait.
        Assert.InRange( watch.ElapsedMilliseconds, 150, 2000 );
        Assert.True( worker.Join( 1000 ) );
      }
    }

    [Fact]
    public void CancelWaitIndicatorRaisesCancelledFromItsButton() {
      using ( var wait = new CancelWaitIndicatorForm() ) {
        int cancelled = 0;
        // The handler counts the event and calls End on a fresh thread, which lets ShowDialog
        // return; cancelled staying at 1 shows that one click raises Cancelled once.
        wait.Cancelled += ( s, e ) => { cancelled++; new Thread( wait.End ).Start(); };
        Ui.WhenShown( wait, () => ( (Button)wait.Controls.Find( "button_Cancel", true )[0] ).PerformClick() );
        wait.ShowDialog();
        Assert.Equal( 1, cancelled );
        // The label shows "Cancelling..." after the click, and it can still be read once the
        // dialog has closed.
        Assert.Equal( "Cancelling...", wait.Controls.Find( "label", true )[0].Text );
      }
    }
  }
}
