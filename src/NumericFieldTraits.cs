/*
 * Text-field traits that add a numeric keypad image, aligned to the bottom right.
 */
using System.Windows.Forms;
using System.Drawing;

namespace Agilent.BELDEREX.GuiModels
{
	/// <summary>
	/// Summary description for NumericFieldTraits.
	/// </summary>
	public class NumericFieldTraits : TextFieldTraits
	{
		private static Image image;

		/// <summary>
		/// Runs once per type, so all instances share the same Image object.
		/// </summary>
		static NumericFieldTraits()
		{
			NumericFieldTraits.image = Properties.Resources.NumericKeyPad;
		}

		public NumericFieldTraits()
		{
		}

		public Image Image
		{
			get
			{
				return NumericFieldTraits.image;
			}
		}

		public ContentAlignment ImageAlign
		{
			get
			{
				return ContentAlignment.BottomRight;
			}
		}
	}
}
