/*
 * Tests ObjectGuiMediatorProviderSet with a stub provider that matches targets by type and a stub
 * mediator that records which provider created it. The order of Add decides which provider wins:
 * the string provider, added first, takes "x", and 3 falls through to the object provider. The
 * second test covers Add's returned index, its refusal of null and of duplicates, and the lookups
 * when no provider matches.
 */
using System;
using System.Windows.Forms;
using Agilent.BELDEREX.GuiModels;
using Xunit;

namespace GuiModels.Tests {
  public class ObjectGuiMediatorProviderSetTests {
    class Mediator : IObjectGuiMediator {
      public object Target { get; set; }
      public Control Gui { get; set; }
      public object By;
    }

    class Provider : IObjectGuiMediatorProvider {
      readonly Type type;
      public Provider( Type type ) { this.type = type; }
      /// <summary>
      /// With typeof( object ), every non-null target passes.
      /// </summary>
      public bool Test( object target ) { return type.IsInstanceOfType( target ); }
      /// <summary>
      /// By lets a test tell which provider made the mediator.
      /// </summary>
      public IObjectGuiMediator Create( object target ) { return new Mediator { Target = target, Gui = new Label { Text = target.ToString() }, By = this }; }
    }

    [Fact]
    public void FirstProviderWhoseTestPassesFindsAndCreates() {
      var forString = new Provider( typeof( string ) );
      var forAny = new Provider( typeof( object ) );
      var set = new ObjectGuiMediatorProviderSet();
      set.Add( forString );
      set.Add( forAny );

      // "x" also passes the object provider, so only the order of Add picks forString.
      Assert.Same( forString, set.Find( "x" ) );
      Assert.Same( forAny, set.Find( 3 ) );
      var mediator = (Mediator)set.Create( "x" );
      Assert.Same( forString, mediator.By );
      Assert.Equal( "x", mediator.Gui.Text );
    }

    [Fact]
    public void NoMatchNullAndDuplicatesAreRefused() {
      var forString = new Provider( typeof( string ) );
      var set = new ObjectGuiMediatorProviderSet();
      // Add returns the new provider's index, 0 for the first.
      Assert.Equal( 0, set.Add( forString ) );
      Assert.Throws<ArgumentNullException>( () => set.Add( null ) );
      Assert.Throws<ArgumentException>( () => set.Add( forString ) );
      // The two refused adds left the count at 1.
      Assert.Equal( 1, set.Count );

      // Test answers false when nothing matches, while Find and Create throw in that case.
      Assert.False( set.Test( 3 ) );
      Assert.True( set.Test( "x" ) );
      Assert.Throws<ArgumentException>( () => set.Find( 3 ) );
      Assert.Throws<ArgumentException>( () => set.Create( 3 ) );
      Assert.Throws<ArgumentNullException>( () => set.Test( null ) );
    }
  }
}
