/*
 * Holds one shared look for field labels: a font loaded once from this type's resources plus empty
 * fore and back colors, copied onto a Label by ApplyTo. Every instance reads the same static
 * values.
 */
using System;
using System.Resources;
using System.Drawing;
using System.Windows.Forms;

namespace Agilent.BELDEREX.GuiModels
{
	public class FieldLabelTraits
	{
		static private Font font;
		public Font Font
		{
			get { return font; }
		}

		static private Color foreColor = Color.Empty;
		public Color ForeColor
		{
			get { return foreColor; }
		}

		static private Color backColor = Color.Empty;
		public Color BackColor
		{
			get { return backColor; }
		}

		static FieldLabelTraits()
		{
			ResourceManager manager = new ResourceManager(typeof(FieldLabelTraits));

			font = (Font)manager.GetObject("$this.Font");
		}

		public void ApplyTo(Label target)
		{
			if (target == null)
			{
				throw new ArgumentNullException();
			}

			Adjust(target);
		}

		static private void Adjust(Control target)
		{
			target.Font = font;
			// Color.Empty resets the label's colors so they revert to the ambient colors inherited
			// from its parent.
			target.ForeColor = foreColor;
			target.BackColor = backColor;
		}
	}
}
