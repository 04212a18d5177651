/*
 * Text field traits that add a keypad image aligned bottom right and an editor image aligned
 * bottom center; both images are loaded once from resources and shared by every instance.
 */
using System.Drawing;
// Outside Class Library
using Agilent.BELDEREX.GuiModels.Properties;


namespace Agilent.BELDEREX.GuiModels {
  public class AlwgDataFieldTraits : TextFieldTraits{
    private static Image editorImage = Resources.AlwgEditor;
    private static Image keypadImage = Resources.NumericKeyPad;

    public AlwgDataFieldTraits(){}

    public Image KeypadImage{
      get{return keypadImage;}
    }
    public System.Drawing.ContentAlignment KeypadImageAlign{
      get{return ContentAlignment.BottomRight;}
    }
    public Image EditorImage{
      get{return editorImage;}
    }
    public System.Drawing.ContentAlignment EditorImageAlign{
      get{return ContentAlignment.BottomCenter;}
    }
  } // End of AlwgDataFieldTraits.
} // End of Namespace.
