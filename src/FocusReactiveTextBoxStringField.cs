/*
 * Wraps a new TextBoxStringField in FocusReactiveControl, exposes it through the typed
 * FocusedField property, and moves input focus to it when the base class calls FocusControl.
 */
using System.Windows.Forms;

using System.ComponentModel;

namespace Agilent.BELDEREX.GuiModels {
  public class FocusReactiveTextBoxStringField : FocusReactiveControl {

    public FocusReactiveTextBoxStringField() : base( new TextBoxStringField() ) {
    }

    [ DesignerSerializationVisibility( DesignerSerializationVisibility.Content ) ]
    public TextBoxStringField FocusedField {

      get {

        // The cast throws if FocusedControl holds any other control type.
        return ( TextBoxStringField ) FocusedControl;

      }

      set {

        FocusedControl = value;

      }

    }

    /// <summary>
    /// Hidden so the designer serializes the field once, through FocusedField.
    /// </summary>
    [ DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ) ]
    public override Control FocusedControl {

      get {

        return base.FocusedControl;

      }

      set {

        base.FocusedControl = value;

      }
      
    }
      
    protected override void FocusControl() {

      FocusedField.Focus();

    }

  }

}
