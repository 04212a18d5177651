/*
 * Wraps a new LabelStringField in FocusReactiveControl, exposes it through the typed FocusedField
 * property, and gives it input focus whenever the base class calls FocusControl.
 */
using System.Windows.Forms;

using System.ComponentModel;

namespace Agilent.BELDEREX.GuiModels {
  public class FocusReactiveLabelStringField : FocusReactiveControl {

    public FocusReactiveLabelStringField() : base( new LabelStringField() ) {
    }

    [ DesignerSerializationVisibility( DesignerSerializationVisibility.Content ) ]
    public LabelStringField FocusedField {

      get {

        // Casts the base control, so it throws if FocusedControl was set to a control of another
        // type.
        return ( LabelStringField ) FocusedControl;

      }

      set {

        FocusedControl = value;

      }

    }

    /// <summary>
    /// Hidden from designer serialization so the field's settings are written only once, as content
    /// through FocusedField.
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
