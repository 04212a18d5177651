/*
 * Two shared cursors, each loaded once from a resource found through this type's namespace.
 */
using System.Windows.Forms;
using System.Resources;

namespace Agilent.BELDEREX.GuiModels
{
public class GrabCursors
	{
	public static readonly Cursor Grab= new Cursor(typeof(GrabCursors), "Grab.cur");
	public static readonly Cursor Drag =new Cursor(typeof(GrabCursors),"GrabAndDrag.cur");
		
	}

}
