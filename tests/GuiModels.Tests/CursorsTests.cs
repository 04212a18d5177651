/*
 * Loads four cursors from GrabCursors and SignageCursors, sets each one on a panel, and checks
 * that the panel keeps the same instance and that the cursor is 32 pixels wide.
 */
using System.Windows.Forms;
using Agilent.BELDEREX.GuiModels;
using Xunit;

namespace GuiModels.Tests {
  public class CursorsTests {
    [Fact]
    public void GrabAndSignageCursorsLoadAndSetOnAControl() {
      using( var panel = new Panel() ) {
        foreach( Cursor cursor in new[] { GrabCursors.Grab, GrabCursors.Drag, SignageCursors.NoTrespassing, SignageCursors.ZoomIn } ) {
          panel.Cursor = cursor;
          Assert.Same( cursor, panel.Cursor );
          Assert.Equal( 32, cursor.Size.Width );
        }
      }
    }
  }
}
