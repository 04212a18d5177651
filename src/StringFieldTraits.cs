/*
 * Text field traits that add an on-screen keyboard image, aligned to the bottom centre. The image
 * is loaded once from resources and shared by all instances.
 */
using System.Drawing;

namespace Agilent.BELDEREX.GuiModels
{
	public
	class StringFieldTraits
		: TextFieldTraits
	{
		/// <remarks><see href="http://support.microsoft.com/kb/814175">http://support.microsoft.com/kb/814175</see></remarks>
		static
		StringFieldTraits()
		{
			image = Properties.Resources.OnScreenKeyboard;
		}


		public
		StringFieldTraits()
		{}
		
		
		public
		Image Image
		{
			get { return image; }
		}
		
		
		public
		ContentAlignment ImageAlign
		{
			get { return ContentAlignment.BottomCenter; }
		}
		
		
		#region Private Members

		private static Image image;
		
		#endregion

	}
}
