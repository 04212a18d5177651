/*
 * List view item traits that load one font from this type's resources in the static constructor,
 * and apply it to every item they adjust after the base adjustment.
 */
using System.Drawing;
using System.Resources;
using System.Windows.Forms;


namespace Agilent.BELDEREX.GuiModels
{
	public
	class SmallIconicListViewItemTraits
		: ListViewItemTraits
	{
		static
		SmallIconicListViewItemTraits()
		{
			ResourceManager resources = new ResourceManager( typeof( SmallIconicListViewItemTraits ) );

			font = (Font)resources.GetObject( "$this.Font" );
		}
		

		public override
		Font Font
		{
			get { return font; }
		}
		
		protected override
		void Adjust( ListViewItem target )
		{
			base.Adjust( target );
			target.Font = font;
		}

		#region Private Members

		private static Font font;

		#endregion

	}
}
