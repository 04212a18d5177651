/*
 * Checks two list view helpers on a shown form. ScrollNoticeListView must raise Scrolled when its
 * scroll bar is pressed. ListViewSelectedItemHighlighter must paint selected rows light gray while
 * the focus is elsewhere, and give them back the list's colour once the focus returns. Fill gives
 * both tests the same 30-row details view, which is too tall for its 100-pixel box, so a vertical
 * scroll bar appears.
 */
using System.Drawing;
using System.Windows.Forms;
using Agilent.BELDEREX.GuiModels;
using Xunit;

namespace GuiModels.Tests {
  public class ListViewTests {
    static T Fill<T>( T list ) where T : ListView {
      list.View = View.Details;
      list.Bounds = new Rectangle( 10, 10, 150, 100 );
      list.Columns.Add( "Name", 120 );
      for ( int i = 0; i < 30; i++ ) list.Items.Add( "item " + i );
      return list;
    }

    [Fact]
    public void ScrollNoticeListViewRaisesScrolledWhenItsScrollBarMoves() {
      var list = Fill( new ScrollNoticeListView() );
      int scrolled = 0;
      list.Scrolled += ( s, e ) => scrolled++;
      using ( var form = Ui.Show( list ) ) {
        // Five pixels in from the bottom-right client corner lies on the vertical scroll bar's
        // down arrow.
        var downArrow = new Point( list.ClientSize.Width - 5, list.ClientSize.Height - 5 );
        Ui.Mouse( list, downArrow, true );
        Ui.Mouse( list, downArrow, false );
        Assert.NotEqual( 0, scrolled );
        Assert.NotEqual( 0, list.TopItem.Index );
      }
    }

    [Fact]
    public void HighlighterGraysSelectedRowsWithoutFocusAndRestoresThemOnEnter() {
      var list = Fill( new ListView() );
      var other = new TextBox { Bounds = new Rectangle( 200, 10, 80, 20 ) };
      ListViewSelectedItemHighlighter.ApplyIfNeeded( list );
      using ( var form = Ui.Show( list, other ) ) {
        list.Focus();
        list.Items[0].Selected = list.Items[2].Selected = true;
        other.Focus(); Ui.Pump( 50 );
        Assert.Equal( Color.LightGray, list.Items[0].BackColor );
        Assert.Equal( Color.LightGray, list.Items[2].BackColor );
        // Row 1 was never selected, so it must keep the list's own colour.
        Assert.Equal( list.BackColor, list.Items[1].BackColor );
        list.Focus(); Ui.Pump( 50 );
        Assert.Equal( list.BackColor, list.Items[2].BackColor );
      }
    }
  }
}
