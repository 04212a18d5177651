/*
 * Extends the focus-reactive string text box so that its unfocused label shows the screen keyboard
 * icon. The icon comes from an image list whose image stream is loaded from this class's
 * resources, with white treated as transparent.
 */
using System.Drawing;

using System.ComponentModel;

using System.Windows.Forms;

namespace Agilent.BELDEREX.GuiModels {
  public class FocusReactiveIconicTextBoxStringField : FocusReactiveTextBoxStringField {

    /// <summary>
    /// Owns the image list; Dispose releases it through this container.
    /// </summary>
    private System.ComponentModel.IContainer components;

    private System.Windows.Forms.ImageList imageList;

    public FocusReactiveIconicTextBoxStringField() {
      InitializeComponent();
    }

    /// <summary>
    /// Disposes the container first, then the base control.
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
      this.components = new System.ComponentModel.Container();
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager( typeof( FocusReactiveIconicTextBoxStringField ) );
      this.imageList = new System.Windows.Forms.ImageList( this.components );
      this.SuspendLayout();
      // 
      // unfocusedLabel
      // 
      this.unfocusedLabel.ImageKey = "ScreenKeyboard";
      this.unfocusedLabel.ImageList = this.imageList;
      // 
      // imageList
      // 
      this.imageList.ImageStream = ( (System.Windows.Forms.ImageListStreamer)( resources.GetObject( "imageList.ImageStream" ) ) );
      this.imageList.TransparentColor = System.Drawing.Color.White;
      this.imageList.Images.SetKeyName( 0, "ScreenKeyboard" );
      // 
      // FocusReactiveIconicTextBoxStringField
      // 
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
      this.Name = "FocusReactiveIconicTextBoxStringField";
      this.ResumeLayout( false );

    }
    #endregion


  }

}
