/*
 * Holds a font from this class's resources and fore and back colors for tab pages. All three are
 * static, loaded once by the static constructor and shared by every instance.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Resources;

namespace Agilent.BELDEREX.GuiModels
{
    public class TabPageTraits
    {
        private static Font font;
        private static Color foreColor;
        private static Color backColor;
        static TabPageTraits()
        {
            ResourceManager resMgr = new ResourceManager(typeof(TabPageTraits));
            font = (Font)resMgr.GetObject("$this.Font");
            // used for defaults
            foreColor = Color.Empty;
            backColor = Color.Empty;
        }

        /* Accessor */
        public Font Font { get { return font; } }
        public Color ForeColor { get { return foreColor; } }
        public Color BackColor { get { return backColor; } }


        /* Method */
        public void ApplyTo(TabPage target)
        {
            // A null page is rejected before any property is set.
            if (target == null)
            {
                throw new ArgumentNullException();
            }
            Adjust(target);
        }

        private static void Adjust(Control target)
        {
            target.Font = font;
            target.ForeColor = foreColor;
            target.BackColor = backColor;
        }
    }
}
