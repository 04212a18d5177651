/*
 * Holds one font, loaded once from this class's resources, and applies it to text boxes and combo
 * boxes while resetting their foreground and background colors to empty.
 */
using System;
using System.Drawing;
using System.Resources;
using System.Windows.Forms;


namespace Agilent.BELDEREX.GuiModels {

  public class TextFieldTraits {
    private static Font font;
    private static Color foreColor;
    private static Color backColor;

    static TextFieldTraits(){
      ResourceManager resources = new ResourceManager(typeof(TextFieldTraits));
      font = (Font)(resources.GetObject("$this.Font"));
      foreColor = Color.Empty;
      backColor = Color.Empty;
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
    public void ApplyTo(TextBoxBase target){
      if(target == null) throw new ArgumentNullException();
      Adjust(target);
    }
    public void ApplyTo(ComboBox target){
      if(target == null) throw new ArgumentNullException();
      Adjust(target);
    }
    /// <summary>
    /// Color.Empty lets the control fall back to its default or inherited colors; a null target is
    /// rejected by ApplyTo before this runs.
    /// </summary>
    private static void Adjust(Control target){
      target.Font = font;
      target.ForeColor = foreColor;
      target.BackColor = backColor;
    }
  }
} // End of namespace.
