/*
 * Walks a form's chain of active controls down to the focused input field and tells that field's
 * coordinator to validate it; the instance method only holds a form for the static one.
 */
using System.Windows.Forms;


namespace Agilent.BELDEREX.GuiModels {
  public class ActiveControlValidater {
    private Form form;

    public ActiveControlValidater(Form form){
      this.form = form;
    }
    public void Validate(){
      Validate(form);
    }
    public static void Validate(Form form){
      Control ctrl = form.ActiveControl;
      // Descends through nested containers' ActiveControl and stops at the first recognized field;
      // a null or non-container active control ends the walk with nothing validated.
      while(ctrl is IContainerControl){
	if(ctrl is TextBoxNumericField){
	  ((TextBoxNumericField)ctrl).Coordinator.ValidateField();
	  break;
	}
	else if(ctrl is TextBoxStringField){
	  ((TextBoxStringField)ctrl).Coordinator.ValidateField();
	  break;
	}
	else if(ctrl is TextBoxStringFieldWithKeypad){
	  ((TextBoxStringFieldWithKeypad)ctrl).Coordinator.ValidateField();
	  break;
	}
	else if(ctrl is ComboBoxStringField){
	  ((ComboBoxStringField)ctrl).Coordinator.ValidateField();
	  break;
	}
	else if(ctrl is ComboBoxDescriptorField){
	  ((ComboBoxDescriptorField)ctrl).Coordinator.ValidateField();
	  break;
	}
	ctrl = ((IContainerControl)ctrl).ActiveControl;
      }
    }
  } // End of ActiveControlValidater.
} // End of namespace.
