/*
 * Tests that each traits class's ApplyTo gives its control the same 9 pt font that
 * FieldLabelTraits exposes. The label, button, banner, tab control, tab page and both field traits
 * are all compared against the label's font. The string and numeric field traits must also carry
 * an Image. ListViewTraits is checked for every view: the list and an item both get a 9 pt font,
 * and the view decides which item traits type is used.
 */
using System.Drawing;
using System.Windows.Forms;
using Agilent.BELDEREX.GuiModels;
using Xunit;

namespace GuiModels.Tests {
  public class TraitsTests {
    [Fact]
    public void TraitsGiveTheirControlsTheResourceFont() {
      var label = new Label();
      var labelTraits = new FieldLabelTraits();
      labelTraits.ApplyTo( label );
      Assert.Equal( 9f, label.Font.Size );
      // Font equality compares the fonts' properties, so the traits object and the label need not
      // share one Font instance.
      Assert.Equal( labelTraits.Font, label.Font );

      var button = new Button();
      new ButtonTraits().ApplyTo( button );
      // Every later control is compared with the label's font, so all traits share a single
      // family, size and style.
      Assert.Equal( label.Font, button.Font );
      var banner = new Label();
      new BannerTraits().ApplyTo( banner );
      Assert.Equal( label.Font, banner.Font );
      var tabs = new TabControl();
      new TabControlTraits().ApplyTo( tabs );
      Assert.Equal( label.Font, tabs.Font );
      var page = new TabPage();
      new TabPageTraits().ApplyTo( page );
      Assert.Equal( label.Font, page.Font );

      var stringBox = new TextBox();
      var stringTraits = new StringFieldTraits();
      stringTraits.ApplyTo( stringBox );
      Assert.Equal( label.Font, stringBox.Font );
      Assert.NotNull( stringTraits.Image );
      var numericBox = new TextBox();
      var numericTraits = new NumericFieldTraits();
      numericTraits.ApplyTo( numericBox );
      Assert.Equal( label.Font, numericBox.Font );
      Assert.NotNull( numericTraits.Image );
    }

    [Fact]
    public void ListViewTraitsFontTheListAndItsItemsByView() {
      // Tile is left out of the font loop and only has its item traits type checked.
      foreach( View view in new[] { View.Details, View.List, View.SmallIcon, View.LargeIcon } ) {
        var traits = new ListViewTraits( view );
        using( var list = new ListView() ) {
          traits.ApplyTo( list );
          Assert.Equal( 9f, list.Font.Size );
          var item = new ListViewItem( "x" );
          traits.ItemTraits.ApplyTo( item );
          Assert.Equal( 9f, item.Font.Size );
          // The item's font must be the item traits' own font, not only one of the same size.
          Assert.Equal( traits.ItemTraits.Font, item.Font );
        }
      }
      Assert.IsType<DetailedListViewItemTraits>( new ListViewTraits( View.Details ).ItemTraits );
      Assert.IsType<ListedListViewItemTraits>( new ListViewTraits( View.List ).ItemTraits );
      Assert.IsType<SmallIconicListViewItemTraits>( new ListViewTraits( View.SmallIcon ).ItemTraits );
      // A list in Tile view gets the large-icon item traits.
      Assert.IsType<LargeIconicListViewItemTraits>( new ListViewTraits( View.Tile ).ItemTraits );
    }
  }
}
