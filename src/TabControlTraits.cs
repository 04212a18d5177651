/*
 * Loads a font from this class's resources and applies it to tab controls. The field is static and
 * set by the instance constructor, so all instances share the font loaded last.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Resources;

namespace Agilent.BELDEREX.GuiModels
{
    public class TabControlTraits
    {
        private static Font font;
        public TabControlTraits()
        {
            ResourceManager resMgr = new ResourceManager(typeof(TabControlTraits));
            font = (Font)resMgr.GetObject("$this.Font");
        }

        /* Accessor */
        public Font Font { get { return font; } }

        /* Method */
        public void ApplyTo(TabControl target)
        {
            if (target == null)
            {
                throw new ArgumentNullException();
            }
            Adjust(target);
        }

        private static void Adjust(Control target)
        {
            target.Font = font;
        }
    }
}
