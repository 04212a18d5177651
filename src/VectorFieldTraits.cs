/*
 * Display settings for a vector field: button images for the keypad and grid, placed bottom right
 * and bottom centre.
 */
using System.Drawing;

namespace Agilent.BELDEREX.GuiModels
{
	public class VectorFieldTraits : TextFieldTraits
	{
		private static Image keypadImage;
		private static Image gridImage;

		/// <summary>
		/// Loads both images once from resources, so every instance returns the same Image objects.
		/// </summary>
		static VectorFieldTraits()
		{
			keypadImage = Properties.Resources.NumericKeyPad;
			gridImage = Properties.Resources.VectorGrid;
		}

		public VectorFieldTraits()
		{
		}

		public Image KeypadImage
		{
			get
			{
				return keypadImage;
			}
		}

		public ContentAlignment KeypadImageAlign
		{
			get
			{
				return ContentAlignment.BottomRight;
			}
		}

		public Image GridImage
		{
			get
			{
				return gridImage;
			}
		}

		public ContentAlignment GridImageAlign
		{
			get
			{
				return ContentAlignment.BottomCenter;
			}
		}
	}
}
