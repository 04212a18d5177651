/*
 * Extends the focus-reactive numeric text box so that its unfocused label shows the keypad icon.
 * The icon comes from an image list whose image stream is loaded from this class's resources, with
 * white drawn as transparent.
 */
using System.Drawing;

using System.ComponentModel;

using System.Windows.Forms;

using Agilent.BELDEREX.Nls;

namespace Agilent.BELDEREX.GuiModels {
  public class FocusReactiveIconicTextBoxNumericField : FocusReactiveTextBoxNumericField {

    /// <summary>
    /// Owns the image list, so disposing this container also disposes the list.
    /// </summary>
    private System.ComponentModel.IContainer components;

    private System.Windows.Forms.ImageList imageList;

    public FocusReactiveIconicTextBoxNumericField() {
      InitializeComponent();
    }

    /// <summary>
    /// Releases the component container before the base control disposes its own parts.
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
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager( typeof( FocusReactiveIconicTextBoxNumericField ) );
      this.imageList = new System.Windows.Forms.ImageList( this.components );
      this.SuspendLayout();
      // 
      // unfocusedLabel
      // 
      this.unfocusedLabel.ImageKey = "KeypadIcon";
      this.unfocusedLabel.ImageList = this.imageList;
      // 
      // imageList
      // 
      this.imageList.ImageStream = ( (System.Windows.Forms.ImageListStreamer)( resources.GetObject( "imageList.ImageStream" ) ) );
      this.imageList.TransparentColor = System.Drawing.Color.White;
      this.imageList.Images.SetKeyName( 0, "KeypadIcon" );
      // 
      // FocusReactiveIconicTextBoxNumericField
      // 
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
      this.Name = "FocusReactiveIconicTextBoxNumericField";
      this.ResumeLayout( false );

    }
    #endregion   

  }

}
