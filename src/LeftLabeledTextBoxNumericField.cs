/*
 * A user control that lays out, from left to right, an indent panel, a label, and a
 * TextBoxNumericField that fills the rest of the width. The indent is the width of the indent
 * panel. Indent reads and writes it directly. Through IIndentedControl, the control reports that
 * width as a one-element array and applies only the first element of a supplied array. The label's
 * text, font, size and alignment are forwarded to the inner label.
 */
using System;
using System.Drawing;
using System.Resources;
using System.ComponentModel;
using System.Windows.Forms;

namespace Agilent.BELDEREX.GuiModels {
  public class LeftLabeledTextBoxNumericField : UserControl, IIndentedControl {
    public LeftLabeledTextBoxNumericField() : base() {
      InitializeComponent();
    }

    #region Properties
    public string LabelText {
      get {
        return label.Text;
      }
      set {
        label.Text = value;
      }
    }
    public Font LabelFont {
      get {
        return label.Font;
      }
      set {
        label.Font = value;      
      }
    }
    public Size LabelSize {
      get {
        return label.Size;
      }
      set {
        label.Size = value;
      }
    }
    public ContentAlignment LabelTextAlign {
      get {
        return label.TextAlign;
      }
      set {
        label.TextAlign = value;
      }
    }
    public int Indent {
      get {
        return GetIndent();
      }
      set {
        SetIndent( value );
      }
    }
    /// <summary>
    /// Returns the inner numeric field itself, so that callers set its value and behaviour
    /// directly.
    /// </summary>
    public TextBoxNumericField Field {
      get {
        return field;
      }
    }
    public Size FieldSize {
      get {
        return field.Size;
      }
    }
    #endregion
    
    #region IIndentedControl members

    int[] IIndentedControl.Indents {
      get {
        return GetIndents();
      }
    }

    Control IIndentedControl.Control {
      get {
        return this;
      }
    }

    void IIndentedControl.SetIndents( int[] indents ) {
      if ( indents == null )
        throw new ArgumentNullException();

      // An empty array keeps the current indent, and later elements are ignored; for example, {
      // 16, 32 } gives a 16-pixel indent.
      if ( indents.Length > 0 ) {
        SetIndent( indents[ 0 ] );
      }
    }

    #endregion

    #region Local methods
    private int[] GetIndents() {
      // Builds a fresh array on every call, so callers cannot change the indent through it.
      return new int[] { indentPanel.Size.Width };
    }

    private int GetIndent() {
      return indentPanel.Size.Width;
    }
    
    private void SetIndent( int indent ) {
      // Keeps the panel's height and replaces only its width.
      indentPanel.Size = new Size( indent, indentPanel.Height );
    }
    #endregion

    /// <summary>
    /// The container is disposed, when present, before the base control.
    /// </summary>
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
      this.indentPanel = new System.Windows.Forms.Panel();
      this.label = new System.Windows.Forms.Label();
      this.field = new Agilent.BELDEREX.GuiModels.TextBoxNumericField();
      this.SuspendLayout();
      // 
      // indentPanel
      // 
      this.indentPanel.Dock = System.Windows.Forms.DockStyle.Left;
      this.indentPanel.Location = new System.Drawing.Point( 0, 0 );
      this.indentPanel.Name = "indentPanel";
      this.indentPanel.Size = new System.Drawing.Size( 0, 22 );
      this.indentPanel.TabIndex = 21;
      // 
      // label
      // 
      this.label.Dock = System.Windows.Forms.DockStyle.Left;
      this.label.Font = new System.Drawing.Font( "Tahoma", 9.75F, System.Drawing.FontStyle.Bold );
      this.label.ImeMode = System.Windows.Forms.ImeMode.NoControl;
      this.label.Location = new System.Drawing.Point( 0, 0 );
      this.label.Name = "label";
      this.label.Size = new System.Drawing.Size( 80, 22 );
      this.label.TabIndex = 22;
      this.label.Text = "Label :";
      this.label.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
      // 
      // field
      // 
      this.field.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
      this.field.Dock = System.Windows.Forms.DockStyle.Fill;
      this.field.Font = new System.Drawing.Font( "Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ( (byte)( 0 ) ) );
      this.field.Location = new System.Drawing.Point( 80, 0 );
      this.field.Name = "field";
      this.field.ReadOnly = false;
      this.field.Size = new System.Drawing.Size( 120, 22 );
      this.field.TabIndex = 23;
      this.field.ToggledNumericKeyPadButton = false;
      // 
      // LeftLabeledTextBoxNumericField
      // 
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
      this.Controls.Add( this.field );
      this.Controls.Add( this.label );
      this.Controls.Add( this.indentPanel );
      this.Name = "LeftLabeledTextBoxNumericField";
      this.Size = new System.Drawing.Size( 200, 22 );
      this.ResumeLayout( false );

    }
    #endregion

    private System.ComponentModel.IContainer components;
    private System.Windows.Forms.Panel indentPanel;
    private System.Windows.Forms.Label label;
    private TextBoxNumericField field;
  }
}
