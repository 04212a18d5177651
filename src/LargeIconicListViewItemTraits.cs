/*
 * Item traits that apply one font to each list view item they adjust, after the base adjustment
 * has run. The font is loaded from this class's resources once, in the static constructor.
 */
using System.Drawing;
using System.Resources;
using System.Windows.Forms;

namespace Agilent.BELDEREX.GuiModels {
  public class LargeIconicListViewItemTraits : ListViewItemTraits {
    static LargeIconicListViewItemTraits() {
      ResourceManager resources = new ResourceManager( typeof( LargeIconicListViewItemTraits ) );
      
      font = ( Font ) resources.GetObject( "$this.Font" );
    }
    
    public override Font Font {
      get {
        return font;
      }      
    }

    protected override void Adjust( ListViewItem target ) {
      base.Adjust( target );
      target.Font = font; 
    }
        
    static private Font font;
  }
}
