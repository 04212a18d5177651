/*
 * Drives DataSelectorCoordinator with a list-backed selector and a UI whose Selected setter always
 * raises SelectChanged. It checks the count passed to the UI, where Update seeks, how a picked row
 * maps to an item, and that each change is passed on with the coordinator as the sender.
 */
using System;
using System.Collections.Generic;
using Agilent.BELDEREX.GuiModels;
using Xunit;

namespace GuiModels.Tests {
  public class DataSelectorCoordinatorTests {
    class Selector : IDataSelector<string> {
      public List<string> Items = new List<string> { "a", "b", "c" };
      public int Count { get { return Items.Count; } }
      public string Select( int index ) { return Items[index]; }
    }

    class SelectorUI : IDataSelectorUI {
      int selected;
      public int Count { get; set; }
      public int Selected {
        get { return selected; }
        // Raised on every set, even when the value is unchanged.
        set { selected = value; SelectChanged( this, EventArgs.Empty ); }
      }
      public event EventHandler SelectChanged = delegate { };
    }

    [Fact]
    public void UpdateSeeksStartOrEndAndSelectionMapsThroughTheSelector() {
      var selector = new Selector();
      var ui = new SelectorUI();
      var coordinator = new DataSelectorCoordinator<string>( selector, ui );
      var senders = new List<object>();
      coordinator.SelectChanged += ( s, e ) => senders.Add( s );
      // The constructor already passes the selector's count to the UI.
      Assert.Equal( 3, ui.Count );

      selector.Items.Add( "d" );
      coordinator.DefaultSeek = DataSelectorCoordinator<string>.DefaultSeekPosition.End;
      coordinator.Update();
      Assert.Equal( 4, ui.Count );
      Assert.Equal( "d", coordinator.Selected );

      coordinator.DefaultSeek = DataSelectorCoordinator<string>.DefaultSeekPosition.Start;
      coordinator.Update();
      Assert.Equal( "a", coordinator.Selected );

      ui.Selected = 2;   // the user picks another row
      Assert.Equal( "c", coordinator.Selected );
      // Two events come from the Update calls and one from the pick; anything the constructor
      // raised came before the subscription.
      Assert.Equal( new object[] { coordinator, coordinator, coordinator }, senders );
    }

  }
}
