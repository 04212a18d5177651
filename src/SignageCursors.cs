/*
 * Loads two shared cursors once, from resources located by this type.
 */
using System.Windows.Forms;
using System.Resources;

namespace Agilent.BELDEREX.GuiModels
{
	// カーソル
	public class SignageCursors
	{
		public static readonly Cursor NoTrespassing = new Cursor( typeof( SignageCursors ), "NoTrespassing.cur" );
		public static readonly Cursor ZoomIn = new Cursor( typeof( SignageCursors ), "ZoomIn.cur" );
	}
}
