/*
 * Wraps a TextBoxNumericField in FocusReactiveControl and hooks its focus events. Entering the
 * field highlights it. Leaving it runs the coordinator's validation without a report. If that
 * validation throws an NlsException, the field is highlighted again and the exception does not
 * propagate.
 */
using System;

using System.Windows.Forms;

using System.ComponentModel;

using Agilent.BELDEREX.Nls;

namespace Agilent.BELDEREX.GuiModels {

  public class FocusReactiveTextBoxNumericField : FocusReactiveControl {

    public FocusReactiveTextBoxNumericField() : base( new TextBoxNumericField() ) {

      // Reads the field back through FocusedField so that the handlers attach to the same control
      // that the base constructor stored.
      TextBoxNumericField field = FocusedField;

      field.Enter += new EventHandler( FocusReactiveTextBoxNumericField_Enter );

      field.Leave += new EventHandler( TryCommitting );

    }

    [ DesignerSerializationVisibility( DesignerSerializationVisibility.Content ) ]
    public TextBoxNumericField FocusedField {

      get {

        return ( TextBoxNumericField ) FocusedControl;

      }

      set {

        FocusedControl = value;

      }

    }

    /// <summary>
    /// Hidden from designer serialization so that the field is serialized only through
    /// FocusedField's content.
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

    private void FocusReactiveTextBoxNumericField_Enter( object sender, EventArgs args ) {

      FocusedField.Highlight();

    }

    private void TryCommitting( object sender, EventArgs args ) {

      try {

        FocusedField.Coordinator.ValidateFieldWithoutReport();

      }
      catch( NlsException ) {

        // Invalid input stays in the field, highlighted, and the exception is swallowed so that
        // the Leave event finishes normally.
        FocusedField.Highlight();

      }

    }   

  }

}
