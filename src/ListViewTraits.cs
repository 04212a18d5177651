/*
 * Holds display settings for list views. A font read from this type's resources and empty fore and
 * back colors are shared by all instances, and each instance has item traits chosen by view mode.
 * ApplyTo writes the shared settings onto a list view.
 */
using System;
using System.Drawing;
using System.Resources;
using System.Windows.Forms;

namespace Agilent.BELDEREX.GuiModels
{
	public class ListViewTraits
	{
		// マイクラスのデータメンバ
		private static Font font;
		private static Color foreColor;
		private static Color backColor;
		private ListViewItemTraits itemTraits;

		// シェアドコンストラクタ
		static ListViewTraits()
		{
			ResourceManager resources =new ResourceManager(typeof(ListViewTraits));

			font = (Font)resources.GetObject( "$this.Font" );
			foreColor = Color.Empty;
			backColor = Color.Empty;
		}

		// コンストラクタ
		public ListViewTraits() : this(View.LargeIcon) {}
		/// <summary>
		/// Details, List and SmallIcon get their own item traits; LargeIcon and any other View
		/// value get the large-icon traits.
		/// </summary>
		public ListViewTraits(View view)
		{
			switch(view)
			{
				case View.Details:
					itemTraits = new DetailedListViewItemTraits();
					return;
				case View.List:
					itemTraits = new ListedListViewItemTraits();
					return;
				case View.SmallIcon:
					itemTraits = new SmallIconicListViewItemTraits();
					return;
				default:
					itemTraits = new LargeIconicListViewItemTraits();
					return;
			}
		}

		// プロパティ
		//
		public Font Font {
			get {return font;}
		}

		public Color ForeColor {
			get {return foreColor;}
		}

		public Color BackColor {
			get {return backColor;}
		}

		public ListViewItemTraits ItemTraits {
			get {return itemTraits;}
		}

		// メソッド
		//
		public void ApplyTo(ListView target)
		{
			// Throws ArgumentNullException for a null list view.
			if(target == null) throw new ArgumentNullException();
			Adjust(target);
		}

		#region private method
		private void Adjust(ListView target)
		{
			target.Font = ListViewTraits.font;
			target.ForeColor = ListViewTraits.foreColor;
			target.BackColor = ListViewTraits.backColor;
		}
		#endregion
	}
}
