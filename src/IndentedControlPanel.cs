/*
 * A plain panel that accepts only indented controls and shares one indent array among them.
 * Assigning Indents, directly or through IIndentedControl, stores the array and passes it to every
 * current child. Adding a child, through Add or straight into Controls, gives it the current
 * array. The panel is itself an IIndentedControl, so it can nest inside another container, and the
 * indents flow down through each level.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;

namespace Agilent.BELDEREX.GuiModels {
  public class IndentedControlPanel : Panel, IIndentedControlContainar, IIndentedControl {
    public IndentedControlPanel() : base() {
      InitializeComponent();

      // An empty initial array means children added early still get a non-null value.
      indents = new int[ 0 ];

      ControlAdded += new ControlEventHandler( IndentedControlPanel_ControlAdded );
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
        // The cast is safe only because the ControlAdded handler rejects every other kind of
        // control.
        return (IIndentedControl) Controls[ index ];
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

      // The indents are applied before the control joins Controls, and then applied again by the
      // ControlAdded handler.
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
      // The array reference is kept as given and handed unchanged to each child.
      this.indents = indents;

      foreach ( IIndentedControl indentedControl in Controls ) {
        indentedControl.SetIndents( this.indents );
      }
    }

    private void IndentedControlPanel_ControlAdded( object sender, ControlEventArgs args ) {
      IIndentedControl indentedControl = args.Control as IIndentedControl;

      // The rejected control is taken back out before the ArgumentException is thrown, so a failed
      // add leaves no stray child.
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
