/*
 * A flow layout panel that accepts only indented controls and keeps one indent array for all of
 * them. Setting Indents, through the public property or the IIndentedControl interface, stores the
 * array and pushes it to every child. Adding a child, through Add or directly to Controls, also
 * hands it the current array. Because the panel is itself an indented control, panels can nest,
 * and the array passes down each level.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;

namespace Agilent.BELDEREX.GuiModels {
  public class IndentedControlFlowLayoutPanel : MouseBehaviorRoutedFlowLayoutPanel, IIndentedControlContainar, IIndentedControl {

    public IndentedControlFlowLayoutPanel() : base() {
      InitializeComponent();

      // Starts with an empty array so that children added before any indents are set still receive
      // a non-null value.
      indents = new int[ 0 ];

      ControlAdded += new ControlEventHandler( IndentedControlFlowLayoutPanel_ControlAdded );

    }

    #region IIndentedControlContainer members

    public int[] Indents {
      get {
        return GetIndents();
      }
      set {
        if ( value == null )
          throw new ArgumentNullException();

        SetIndents( value );
      }
    }

    int[] IIndentedControl.Indents {
      get {
        return GetIndents();
      }
    }

    void IIndentedControl.SetIndents( int[] indents ) {
      if ( indents == null )
        throw new ArgumentNullException();

      SetIndents( indents );
    }

    Control IIndentedControl.Control {
      get {
        return this;
      }
    }

    public IIndentedControl this[ int index ] {
      get {
        // The cast cannot fail, because the ControlAdded handler removes any child that is not an
        // IIndentedControl.
        return (IIndentedControl)Controls[ index ];
      }
    }

    public int Count {
      get {
        return Controls.Count;
      }
    }

    public void Add( IIndentedControl control ) {
      if ( control == null )
        throw new ArgumentNullException();

      // Indents are set before the control joins Controls. The ControlAdded handler then sets them
      // again with the same array.
      control.SetIndents( indents );
      Controls.Add( control.Control );
    }

    public void Remove( IIndentedControl control ) {
      Controls.Remove( control.Control );
    }


    #endregion

    #region Local methods

    private int[] GetIndents() {
      return indents;
    }

    private void SetIndents( int[] indents ) {
      // Stores the given array reference as is, without copying it, and then passes that reference
      // to each child.
      this.indents = indents;

      foreach ( IIndentedControl indentedControl in Controls ) {
        indentedControl.SetIndents( this.indents );
      }
    }

    private void IndentedControlFlowLayoutPanel_ControlAdded( object sender, ControlEventArgs args ) {
      IIndentedControl indentedControl = args.Control as IIndentedControl;

      // A non-indented control is removed again and the add fails with ArgumentException, which
      // keeps the container's children castable.
      if ( indentedControl == null ) {
        Controls.Remove( args.Control );
        throw new ArgumentException();
      }

      indentedControl.SetIndents( indents );
    }

    #endregion

    protected override void Dispose( bool disposing ) {
      if ( disposing && ( components != null ) ) {
        components.Dispose();
      }
      base.Dispose( disposing );
    }

    #region Component Designer generated code
    /// <summary> 
    /// Required method for Designer support - do not modify 
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent() {
      this.components = new System.ComponentModel.Container();
    }
    #endregion

    private int[] indents;

    private System.ComponentModel.IContainer components;
  }
}
