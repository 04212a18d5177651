using System;
using System.Collections.Generic;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Threading.Tasks;
using System.Windows.Forms;
using Agilent.BELDEREX.GuiModels;
using Agilent.BELDEREX.Nls;
using KeyControl;
using Xunit;

namespace GuiModels.Tests {
  public class StringFieldTests {
    [Fact]
    public void ComboBoxStringFieldTakesCandidatesAndSendsPickOrTypedText() {
      string value = "one";
      string[] candidates = { "one", "two", "three" };
      var set = new List<string>();
      var field = new ComboBoxStringField { Bounds = new Rectangle( 10, 10, 120, 22 ) };
      var other = new TextBox { Bounds = new Rectangle( 10, 40, 80, 20 ) };
      var panel = new SoftKeyPanel { Left = 200 };
      field.Coordinator.Messenger = new RecordingMessenger();
      field.Coordinator.Itemizer = panel;
      var proxy = new StringProxy( t => { set.Add( t ); value = t; }, () => value, null, null, () => candidates );
      field.Coordinator.Proxy = proxy;
      using ( var form = Ui.Show( other, field, panel ) ) {
        Assert.Equal( candidates, field.Items );
        Assert.Equal( "one", field.Text );
        Click( field );
        Assert.Equal( candidates, panel.Items );
        FrontPanel.PressKey( 8 );   // the second soft key from the top
        Assert.True( Ui.PumpUntil( () => set.Count == 1 ) );
        Assert.Equal( "two", field.Text );
        candidates = new[] { "four", "five" };
        ( (IStringProxyManip)proxy ).AssertCandidatesChange();
        Assert.Equal( candidates, field.Items );
        Assert.Equal( candidates, panel.Items );
        Ui.Type( "Six" );
        Click( other );   // Mono's combo box keeps Tab, so the user leaves by mouse
        Assert.Equal( new[] { "two", "Six" }, set );
      }
    }

    [Fact]
    public void LabelFieldsShowTheReadProxyAndFollowItsChanges() {
      string value = "idle";
      var proxy = new StringReadProxy( () => value );
      var label = new LabelStringField { Location = new Point( 10, 10 ) };
      var reactive = new FocusReactiveLabelStringField { Location = new Point( 10, 40 ) };
      label.Coordinator.Proxy = proxy;
      reactive.FocusedField.Coordinator.Proxy = proxy;
      using ( var form = Ui.Show( label, reactive ) ) {
        Assert.Equal( "idle", label.Controls[0].Text );
        Assert.Equal( "idle", reactive.UnfocusedLabel.Text );
        value = "running";
        var change = Task.Run( () => ( (IStringReadProxyManip)proxy ).AssertValueChange() );   // from a worker thread
        Assert.True( Ui.PumpUntil( () => change.IsCompleted ) );
        Assert.Equal( "running", label.Text );
        Assert.Equal( "running", label.Controls[0].Text );
        Assert.Equal( "running", reactive.UnfocusedLabel.Text );
      }
    }

    internal static void Click( Control control ) {
      Ui.Tap( control, new Point( 5, 5 ) );
      Ui.Pump( 100 );
    }
  }
}
