using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Agilent.BELDEREX.DataModels;
using Agilent.BELDEREX.GuiModels;
using Xunit;

namespace GuiModels.Tests {
  public class DescriptorFieldTests {
    static DescriptorSet Set( params string[] names ) {
      var set = new DescriptorSet();
      foreach ( var name in names ) set.Add( new Descriptor( name ) );
      return set;
    }

    static void Click( Control control ) { StringFieldTests.Click( control ); }

    static Control Host( string kind, out ComboBoxDescriptorField field ) {
      switch ( kind ) {
        case "LeftLabeled": { var host = new LeftLabeledComboBoxDescriptorField(); field = host.Field; return host; }
        case "TopLabeled": { var host = new TopLabeledComboBoxDescriptorField(); field = host.Field; return host; }
        case "FocusReactive": { var host = new FocusReactiveComboBoxDescriptorField(); field = host.FocusedField; return host; }
        case "FocusReactiveIconic": { var host = new FocusReactiveIconicComboBoxDescriptorField(); field = host.FocusedField; return host; }
        case "TopLabeledFocusReactive": { var host = new TopLabeledFocusReactiveComboBoxDescriptorField(); field = host.Field; return host; }
        default: field = new ComboBoxDescriptorField(); return field;
      }
    }

    [Theory]
    [InlineData( "Field" )]
    [InlineData( "LeftLabeled" )]
    [InlineData( "TopLabeled" )]
    [InlineData( "FocusReactive" )]
    [InlineData( "FocusReactiveIconic" )]
    [InlineData( "TopLabeledFocusReactive" )]
    public void TypedCandidateNameSetsThatDescriptor( string kind ) {
      ComboBoxDescriptorField field;
      var host = Host( kind, out field );
      host.Location = new Point( 10, 10 );
      var candidates = Set( "Alpha", "Beta" );
      IDescriptor value = candidates[0], set = null;
      field.Coordinator.Messenger = new RecordingMessenger();
      field.Coordinator.Proxy = new DescriptorProxy( d => set = value = d, () => value, null, null, () => candidates );
      var other = new TextBox { Bounds = new Rectangle( 10, 150, 80, 20 ) };
      using ( var form = Ui.Show( other, host ) ) {
        var reactive = field.Parent as FocusReactiveControl;
        Click( reactive ?? (Control)field );   // a focus-reactive field shows a label until clicked
        Assert.True( field.Focused );
        Ui.Type( "Beta" );
        Click( other );
        Assert.Same( candidates[1], set );
        Assert.Equal( "Beta", reactive != null ? reactive.UnfocusedLabel.Text : field.Text );
      }
    }

    [Fact]
    public void UnknownNameWithoutScriptSetterIsReportedAndKeepsFocus() {
      var field = new ComboBoxDescriptorField { Location = new Point( 10, 10 ) };
      var messenger = new RecordingMessenger();
      int sets = 0;
      field.Coordinator.Messenger = messenger;
      field.Coordinator.Proxy = new DescriptorProxy( d => sets++, null, null, null, () => Set( "Alpha", "Beta" ) );
      var other = new TextBox { Bounds = new Rectangle( 10, 150, 80, 20 ) };
      using ( var form = Ui.Show( other, field ) ) {
        Click( field );
        Ui.Type( "Gamma" );
        Click( other );
        Assert.True( field.Focused );
        Assert.Equal( 0, sets );
        Assert.NotEmpty( messenger.Shown );   // Mono retries the focus change, so it may come twice
        Assert.All( messenger.Shown, m => Assert.IsType<NotCandidateInputException>( m ) );
      }
    }

    [Fact]
    public void SetFieldTakesTypedListAndCheckedItemsOfTheSelector() {
      var field = new ComboBoxDescriptorSetField { Location = new Point( 10, 10 ) };
      var candidates = Set( "A", "B", "C" );
      IDescriptorSet values = Set();
      var sets = new List<IDescriptor[]>();
      field.Coordinator.Messenger = new RecordingMessenger();
      field.Coordinator.Proxy = new DescriptorSetProxy( v => { values = v; sets.Add( v.ToArray() ); }, () => values, () => candidates );
      var other = new TextBox { Bounds = new Rectangle( 10, 150, 80, 20 ) };
      using ( var form = Ui.Show( other, field ) ) {
        Click( field );
        Ui.Type( "A, C" );
        Click( other );
        Assert.Equal( new[] { "A", "C" }, sets.Single().Select( d => d.Name ) );

        string[] checkedFirst = null;
        var timer = new Timer { Interval = 100 };
        timer.Tick += ( s, e ) => {
          var selector = Application.OpenForms.OfType<ListedItemsSelector>().FirstOrDefault();
          if ( selector == null || !selector.Visible ) return;
          timer.Dispose();
          Ui.Guard( selector );
          var list = selector.Controls.OfType<CheckedListBox>().Single();
          checkedFirst = list.CheckedItems.Cast<object>().Select( o => o.ToString() ).ToArray();
          Ui.Mouse( list, list.GetItemRectangle( 1 ).Location + new Size( 5, 5 ), true );   // ticks B
          Ui.Mouse( list, list.GetItemRectangle( 1 ).Location + new Size( 5, 5 ), false );
          Click( (Button)selector.AcceptButton );
        };
        timer.Start();
        Click( field.Controls.OfType<Button>().Single() );   // the multi-select button
        Assert.Equal( new[] { "A", "C" }, checkedFirst );
        Assert.Equal( 2, sets.Count );
        Assert.Equal( candidates.ToArray(), sets[1] );
        Assert.Equal( "A, B, C", field.Text );
        Assert.True( field.Focused );
      }
    }
  }
}
