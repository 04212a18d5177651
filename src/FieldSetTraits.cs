/*
 * Applies a shared field-set look to a scrollable container: an empty fore color and a back color
 * read from ColorPallet.ControlBright each time it is needed, so the BackColor property and
 * ApplyTo give the same color.
 */
using System;
using System.Resources;
using System.Drawing;
using System.Windows.Forms;

namespace Agilent.BELDEREX.GuiModels
{
	public class FieldSetTraits
	{
		static private Color foreColor = Color.Empty;
		public Color ForeColor
		{
			get { return foreColor; }
		}

		public Color BackColor
		{
			get { return CalcBackColor(); }
		}

		public void ApplyTo(ScrollableControl target)
		{
			if (target == null)
			{
				throw new ArgumentNullException();
			}

			Adjust(target);
		}

		static private void Adjust(Control target)
		{
			target.ForeColor = foreColor;
			target.BackColor = CalcBackColor();
		}

		static private Color CalcBackColor()
		{
			return ColorPallet.ControlBright;
		}
	}
}
