using System;
using System.Windows.Forms;
using Agilent.BELDEREX.GuiModels;
using Xunit;

namespace GuiModels.Tests {
  public class IndentedControlTests {
    [Fact]
    public void FlowLayoutPanelGivesItsIndentsToEveryChildAndRefusesOthers() {
      var panel = new IndentedControlFlowLayoutPanel();
      var first = new IndentedControlFlowLayoutPanel();
      panel.Add( first );
      var indents = new[] { 10, 20 };
      panel.Indents = indents;
      var later = new IndentedControlFlowLayoutPanel();
      panel.Controls.Add( later );

      Assert.Same( indents, first.Indents );
      Assert.Same( indents, later.Indents );
      Assert.Throws<ArgumentException>( () => panel.Controls.Add( new Label() ) );
      Assert.Equal( 2, panel.Count );
    }
  }
}
