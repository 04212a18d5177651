/*
 * Checks both indented-control containers through IIndentedControlContainar. Children added before
 * or after SetIndents must receive the very same indents array, and a child that is not an
 * indented control is refused.
 */
using System;
using System.Windows.Forms;
using Agilent.BELDEREX.GuiModels;
using Xunit;

namespace GuiModels.Tests {
  public class IndentedControlTests {
    [Theory]
    [InlineData( typeof( IndentedControlFlowLayoutPanel ) )]
    [InlineData( typeof( IndentedControlPanel ) )]
    public void PanelGivesItsIndentsToEveryChildAndRefusesOthers( Type type ) {
      var panel = (IIndentedControlContainar)Activator.CreateInstance( type );
      var first = new IndentedControlFlowLayoutPanel();
      panel.Add( first );
      var indents = new[] { 10, 20 };
      panel.SetIndents( indents );
      var later = new IndentedControlPanel();
      panel.Control.Controls.Add( later );

      // Assert.Same means the array is shared, so any later change to it reaches every child.
      Assert.Same( indents, first.Indents );
      Assert.Same( indents, later.Indents );
      // Adding a Label throws ArgumentException and leaves Count at 2, the two indented children.
      Assert.Throws<ArgumentException>( () => panel.Control.Controls.Add( new Label() ) );
      Assert.Equal( 2, panel.Count );
      Assert.Same( later, panel[1] );
    }
  }
}
