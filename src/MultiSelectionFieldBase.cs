/*
 * Extends SelectionFieldBase with three multi-selection events and a SelectedItems property whose
 * defaults do nothing, so subclasses override them; construction also sets a Tahoma font and an
 * empty item list.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;


namespace Agilent.BELDEREX.GuiModels {
  public class MultiSelectionFieldBase : SelectionFieldBase, IMultiSelectionField, ISelectionField {
    private Container components = null;

    protected EventHandler onSelectorOpened;
    protected EventHandler onSelectorClosed;
    protected EventHandler onSelectionValidating;

    protected override void Dispose(bool disposing){
      if( disposing ){
	if(components != null){
	  components.Dispose();
	}
      }
      base.Dispose(disposing);
    }

    /// <summary>
    /// Runs after the base constructor, so assigning Items here already passes through the base
    /// dispatch delegate to SetItems.
    /// </summary>
    private void InitializeComponent(){
      this.SuspendLayout();
	// MultiSelectionFieldBase
      this.Font = new Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, GraphicsUnit.Point, ((byte)(128)));
      Items = new object[0];
      this.Name = "MultiSelectionFieldBase";
      this.ResumeLayout(false);
    }

    public MultiSelectionFieldBase(){
      InitializeComponent();
      // Event fields start as no-op Fallback handlers, so raising them never meets null.
      onSelectorOpened = new EventHandler(Fallback);
      onSelectorClosed = new EventHandler(Fallback);
      onSelectionValidating = new EventHandler(Fallback);
    }
    // Events.
    public event EventHandler MultiSelectorOpened{
      add{onSelectorOpened += value;}
      remove{onSelectorOpened -= value;}
    }
    public event EventHandler MultiSelectorClosed{
      add{onSelectorClosed += value;}
      remove{onSelectorClosed -= value;}
    }
    public event EventHandler MultiSelectionValidating{
      add{onSelectionValidating += value;}
      remove{onSelectionValidating -= value;}
    }

    // Properties.
    public virtual object[] SelectedItems{
      // Each read returns a new one-element array that holds an empty string; the setter discards
      // its value.
      get{return new object[]{string.Empty};}
      set{}
    }

    // Implementation of ISelectionField interface.
    bool ISelectionField.Enabled{
      get{return Enabled;}
      set{Enabled = value;}
    }
    bool ISelectionField.Visible{
      get{return Visible;}
    }
    Form ISelectionField.ParentForm{
      get{return ParentForm;}
    }
  }
} // End of Namespace.
