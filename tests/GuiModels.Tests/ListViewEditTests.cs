using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Agilent.BELDEREX.DataModels;
using Agilent.BELDEREX.GuiModels;
using Xunit;

namespace GuiModels.Tests {
  // In-place cell editing of a list view, the tool-strip fields and the list's on-screen keys, worked as a host works them.
  public class ListViewEditTests {
    // A Details list of 30 rows with a count in column 4, and its coordinator; the edit boxes go onto the form.
    static Form Show( out ScrollNoticeListView list, out ListViewEditCoordinator editor ) {
      list = new ScrollNoticeListView { View = View.Details, Bounds = new Rectangle( 10, 10, 360, 120 ) };
      foreach ( var name in new[] { "Name", "A", "B", "C", "Count" } ) list.Columns.Add( name, 60 );
      for ( int i = 0; i < 30; i++ ) list.Items.Add( new ListViewItem( new[] { "item " + i, "a" + i, "b", "c", "2" } ) );
      var form = Ui.Show( list, new TextBox { Bounds = new Rectangle( 10, 200, 80, 20 ), Name = "other" } );
      editor = new ListViewEditCoordinator( form, list );
      return form;
    }

    static T Box<T>( Form form ) where T : Control { return form.Controls.OfType<T>().Single(); }

    [Fact]
    public void BeginEditShowsABoxOverTheCellAndEnterCommitsItsText() {
      ScrollNoticeListView list;
      ListViewEditCoordinator editor;
      using ( var form = Show( out list, out editor ) ) {
        var edits = new List<string>();
        editor.AfterEdit += ( s, e ) => edits.Add( e.Item + ":" + e.Label );
        editor.BeginEdit( 1, 1 );
        var box = Box<TextBoxStringField>( form );
        Assert.True( box.Visible && box.Focused );
        var cell = list.Items[1].SubItems[1].Bounds;
        Assert.Equal( list.Location + new Size( cell.X, cell.Y ), box.Location );
        Assert.Equal( "a1", box.Text );
        Ui.Move( box, new Point( 10, 5 ) );
        Ui.Type( "new" );
        Ui.Key( Keys.Return );
        Ui.Pump( 100 );
        Assert.Equal( "new", list.Items[1].SubItems[1].Text );
        Assert.Equal( new[] { "1:new" }, edits );
        Assert.False( box.Visible );
      }
    }
  }
}
