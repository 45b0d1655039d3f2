/*
 * ListView helpers that find or select an item by its Tag.
 */
using System.Windows.Forms;

namespace GH1x00Configurator.GUI
{
    public class Util
    {
        private Util()
        {
        }

        public static ListViewItem FindListViewItemWithTag(ListView listView, object tag)
        {
            // Linear scan that calls Equals on each item's Tag, so every item checked before a
            // match needs a non-null Tag.
            foreach (ListViewItem item in listView.Items)
            {
                if (item.Tag.Equals(tag))
                {
                    return item;
                }
            }

            // No item matched.
            return null;
        }

        public static bool SelectListViewItemWithTag(ListView listView, object tag)
        {
            ListViewItem item = FindListViewItemWithTag(listView, tag);

            // Selects only the first match. Returns false when nothing matched.
            if (item != null)
            {
                item.Selected = true;

                return true;
            }

            return false;
        }
    }
}
