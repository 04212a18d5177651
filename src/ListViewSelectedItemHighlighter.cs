/*
 * Keeps a ListView's selected items shaded after the list loses focus, on Windows versions with
 * major number 6 or above. ApplyIfNeeded creates an instance that is reachable only through the
 * Enter and Leave handlers it attaches. Leaving paints the selected items with the stored color,
 * and entering restores the list's own back color.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

namespace Agilent.BELDEREX.GuiModels {
    public class ListViewSelectedItemHighlighter {
        private Color backColor;

        /** 
         * <summary>Apply the highlight style if the OS version>=Vista.</summary>
         * <param name="listView">ListView to be applied if needed.</param>
        */
        public static void ApplyIfNeeded(ListView listView) {
            if (Environment.OSVersion.Version.Major < 6)
                return; // For Vista or Windows 7

            // The instance is not kept; the event handlers on the ListView hold it for as long as
            // the list does.
            new ListViewSelectedItemHighlighter(listView, NotFocusBackColor);
        }

        public static Color NotFocusBackColor {
            get {
                // This property can also be read on its own, so it still returns the system
                // Control color on versions below 6.
                if (Environment.OSVersion.Version.Major < 6)
                    return SystemColors.Control;
                else
                    return Color.LightGray;
            }
        }

        private ListViewSelectedItemHighlighter(ListView listView, Color bgColor) {
            backColor = bgColor;
            listView.Enter += new EventHandler(listView_Enter);
            listView.Leave += new EventHandler(listView_Leave);
        }

        private void listView_Leave(object sender, EventArgs e) {
            ListView listView = sender as ListView;
            updateListViewItemBackColor(listView, backColor);
        }

        private void listView_Enter(object sender, EventArgs e) {
            ListView listView = sender as ListView;
            updateListViewItemBackColor(listView, listView.BackColor);
        }

        private void updateListViewItemBackColor(ListView listView, Color bgColor) {
            listView.BeginUpdate();
            // HideSelection makes the unfocused list show the item BackColor set here instead of
            // the system selection highlight.
            listView.HideSelection = true;
            foreach (ListViewItem item in listView.SelectedItems) {
                // With UseItemStyleForSubItems set, every subitem takes the item's BackColor, so
                // the whole row is shaded.
                item.UseItemStyleForSubItems = true;
                item.BackColor = bgColor;
            }
            listView.EndUpdate();
        }
    }

}
