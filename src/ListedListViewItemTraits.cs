/*
 * Item traits for list-mode views that replace the base traits' font with one read from this
 * type's resources.
 */
using System.Drawing;
using System.Resources;
using System.Windows.Forms;

namespace Agilent.BELDEREX.GuiModels
{
	public class ListedListViewItemTraits : ListViewItemTraits
	{
		// マイクラスのデータメンバ
		//
		private static Font font;

		// シェアドコンストラクタ
		//
		static ListedListViewItemTraits()
		{
			ResourceManager resources =new ResourceManager(typeof(ListedListViewItemTraits));
			font = (Font)resources.GetObject( "$this.Font" );
		}

		// プロパティ
		//
		public override System.Drawing.Font Font {
			get {return ListedListViewItemTraits.font;}
		}
	
		protected override void Adjust(ListViewItem target)
		{
			// The base adjustments run first, so this font replaces any font the base applied.
			base.Adjust(target);
			target.Font = ListedListViewItemTraits.font;
		}
	}
}
