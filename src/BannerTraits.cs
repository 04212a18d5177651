/*
 * Shared look for banner labels and buttons: a font from this class's resources, an empty
 * foreground color and a background blended from the system control color, all set once and
 * shared.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Agilent.BELDEREX.GuiModels {

  public class BannerTraits {
    private static Font font;
    private static Color foreColor;
    private static Color backColor;

    static BannerTraits(){
      System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(BannerTraits));
      font = (System.Drawing.Font)(resources.GetObject("$this.Font"));
      foreColor = Color.Empty;
      // Each channel is the mean of the system control channel and 155, using integer division; a
      // channel of 240 gives (240 + 155) / 2 = 197.
      backColor = Color.FromArgb((SystemColors.Control.R + 155)/2, 
				 (SystemColors.Control.G + 155)/2, 
				 (SystemColors.Control.B + 155)/2);
    }
    public Font Font{
      get{return font;}
    }
    public Color ForeColor{
      get{return foreColor;}
    }
    public Color BackColor{
      get{return backColor;}
    }
    public void ApplyTo(Label target){
      if(target == null) throw new ArgumentNullException();
      Adjust(target);
    }
    public void ApplyTo(Button target){
      if(target == null) throw new ArgumentNullException();
      Adjust(target);
    }
    private static void Adjust(Control target){
      // Assigning Color.Empty as ForeColor makes the control fall back to its inherited color.
      target.Font = font;
      target.ForeColor = foreColor;
      target.BackColor = backColor;
    }
  } // End of BannerTraits.
} // End of Namespace.
