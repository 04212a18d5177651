/*
 * Derives a lighter shade of the system control color once, when the class is first used.
 */
using System.Drawing;

namespace Agilent.BELDEREX.GuiModels
{
	/// <summary>
	/// Draw.ColorのColorPalletリストです。
	/// </summary>
	public class ColorPallet
	{
        #region public static members
        public static readonly Color ControlBright;
        #endregion

        #region static construction
        static ColorPallet()
        {
            // Each channel is averaged with two parts of full intensity: a channel of 240 gives
            // (240 + 510) / 3 = 250.
            ControlBright = Color.FromArgb((System.Drawing.SystemColors.Control.R + 510) / 3, (System.Drawing.SystemColors.Control.G + 510) / 3, (System.Drawing.SystemColors.Control.B + 510) / 3);
        }
        #endregion
    }
}
