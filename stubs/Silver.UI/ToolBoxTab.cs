// Stand-in for Silver.UI (ToolBox navigation control): only the members the code calls.
using System.Collections.Generic;
using System.Windows.Forms;

namespace Silver.UI
{
    /// <summary>
    /// A tab of the ToolBox: a header with a caption and, when open, either its items or the
    /// control it carries.
    /// </summary>
    public class ToolBoxTab
    {
        private readonly List<ToolBoxItem> items = new List<ToolBoxItem>();
        private Control control;
        private ToolBoxItem selectedItem;

        public ToolBoxTab()
        {
            Caption = string.Empty;
            SmallImageIndex = -1;
        }

        public string Caption { get; set; }

        /// <summary>
        /// Index in the ToolBox's SmallImageList of the image shown in the header; -1 for none.
        /// </summary>
        public int SmallImageIndex { get; set; }

        internal ToolBox Owner { get; set; }

        internal IList<ToolBoxItem> Items
        {
            get { return items; }
        }

        /// <summary>
        /// Adds an item with the caption. The first item added becomes the selected one.
        /// </summary>
        public ToolBoxItem AddItem(string caption)
        {
            ToolBoxItem item = new ToolBoxItem(caption);
            items.Add(item);

            if (selectedItem == null)
                selectedItem = item;

            if (Owner != null)
                Owner.RefreshTabs();

            return item;
        }

        /// <summary>
        /// Shown in place of the items while the tab is open.
        /// </summary>
        public Control Control
        {
            get { return control; }
            set
            {
                if (control != null && Owner != null)
                    Owner.Controls.Remove(control);

                control = value;

                if (Owner != null)
                    Owner.AttachTabControl(this);
            }
        }

        public ToolBoxItem SelectedItem
        {
            get { return selectedItem; }
            set
            {
                selectedItem = value;

                if (Owner != null)
                    Owner.Invalidate();
            }
        }
    }
}
