// Stand-in for Silver.UI (ToolBox navigation control): only the members the code calls.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace Silver.UI
{
    /// <summary>
    /// Navigation bar of stacked tab headers. The open tab shows its items (or its control)
    /// between its header and the headers of the following tabs, which sit at the bottom.
    /// Clicking a header opens that tab; clicking an item selects it.
    /// </summary>
    public class ToolBox : UserControl
    {
        private readonly List<ToolBoxTab> tabs = new List<ToolBoxTab>();
        private int selectedTabIndex = -1;
        private int hoverTabIndex = -1;
        private ToolBoxItem hoverItem;

        public ToolBox()
        {
            SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer |
                     ControlStyles.ResizeRedraw | ControlStyles.UserPaint, true);
            TabHeight = 20;
            ItemHeight = 20;
            ItemSpacing = 2;
            ItemNormalColor = SystemColors.Control;
            ItemNormalTextColor = SystemColors.ControlText;
            ItemHoverColor = SystemColors.ControlLight;
            ItemHoverTextColor = SystemColors.ControlText;
            ItemSelectedColor = SystemColors.Highlight;
            ItemSelectedTextColor = SystemColors.HighlightText;
            ItemBorderColor = SystemColors.ControlDark;
            ItemBackgroundColor = SystemColors.Control;
            TabNormalTextColor = SystemColors.ControlText;
            TabHoverTextColor = SystemColors.ControlText;
            TabSelectedTextColor = SystemColors.ControlText;
        }

        public event TabSelectionChangedHandler TabSelectionChanged;

        public event ItemSelectionChangedHandler ItemSelectionChanged;

        public bool AllowSwappingByDragDrop { get; set; }
        public int InitialScrollDelay { get; set; }
        public int LayoutDelay { get; set; }
        public int ScrollDelay { get; set; }
        public bool SelectAllTextWhileRenaming { get; set; }
        public bool ShowOnlyOneItemPerRow { get; set; }
        public bool UseItemColorInRename { get; set; }
        public ImageList LargeImageList { get; set; }
        public Size LargeItemSize { get; set; }
        public ImageList SmallImageList { get; set; }
        public Size SmallItemSize { get; set; }
        public int TabHeight { get; set; }
        public int TabSpacing { get; set; }
        public int ItemHeight { get; set; }
        public int ItemSpacing { get; set; }
        public Color ItemBackgroundColor { get; set; }
        public Color ItemBorderColor { get; set; }
        public Color ItemHoverColor { get; set; }
        public Color ItemHoverTextColor { get; set; }
        public Color ItemNormalColor { get; set; }
        public Color ItemNormalTextColor { get; set; }
        public Color ItemSelectedColor { get; set; }
        public Color ItemSelectedTextColor { get; set; }
        public Color TabHoverTextColor { get; set; }
        public Color TabNormalTextColor { get; set; }
        public Color TabSelectedTextColor { get; set; }

        /// <summary>
        /// The tab with the caption, or null.
        /// </summary>
        public ToolBoxTab this[string caption]
        {
            get { return tabs.Find(t => t.Caption == caption); }
        }

        public int IndexOfTab(ToolBoxTab tab)
        {
            return tab == null ? -1 : tabs.IndexOf(tab);
        }

        /// <summary>
        /// Adds the tab at the end. The first tab added is opened (without raising
        /// TabSelectionChanged).
        /// </summary>
        public void AddTab(ToolBoxTab tab)
        {
            tab.Owner = this;
            tabs.Add(tab);
            AttachTabControl(tab);

            if (selectedTabIndex == -1)
                selectedTabIndex = 0;

            RefreshTabs();
        }

        public ToolBoxTab SelectedTab
        {
            get { return selectedTabIndex >= 0 && selectedTabIndex < tabs.Count ? tabs[selectedTabIndex] : null; }
        }

        /// <summary>
        /// Opens the tab at the index and raises TabSelectionChanged when another tab opens.
        /// An index past the last tab is ignored.
        /// </summary>
        public int SelectedTabIndex
        {
            get { return selectedTabIndex; }
            set
            {
                if (value == selectedTabIndex || value < -1 || value >= tabs.Count)
                    return;

                selectedTabIndex = value;
                RefreshTabs();

                if (selectedTabIndex >= 0 && TabSelectionChanged != null)
                    TabSelectionChanged(tabs[selectedTabIndex], EventArgs.Empty);
            }
        }

        /// <summary>
        /// Lays the tabs out again and repaints them.
        /// </summary>
        public void RefreshTabs()
        {
            for (int i = 0; i < tabs.Count; i++)
            {
                Control control = tabs[i].Control;
                if (control != null)
                {
                    control.Bounds = ContentBounds;
                    control.Visible = i == selectedTabIndex;
                }
            }

            Invalidate();
        }

        internal void AttachTabControl(ToolBoxTab tab)
        {
            if (tab.Control != null && !Controls.Contains(tab.Control))
                Controls.Add(tab.Control);

            RefreshTabs();
        }

        private Rectangle HeaderBounds(int index)
        {
            int y = index <= selectedTabIndex
                ? index * TabHeight
                : ClientSize.Height - (tabs.Count - index) * TabHeight;

            return new Rectangle(0, y, ClientSize.Width, TabHeight);
        }

        private Rectangle ContentBounds
        {
            get
            {
                int top = (selectedTabIndex + 1) * TabHeight;
                int bottom = ClientSize.Height - (tabs.Count - selectedTabIndex - 1) * TabHeight;

                return new Rectangle(0, top, ClientSize.Width, Math.Max(0, bottom - top));
            }
        }

        private Rectangle ItemBounds(int index)
        {
            Rectangle content = ContentBounds;

            return new Rectangle(content.X + 2, content.Y + ItemSpacing + index * (ItemHeight + ItemSpacing),
                                 content.Width - 4, ItemHeight);
        }

        private int TabAt(Point point)
        {
            for (int i = 0; i < tabs.Count; i++)
            {
                if (HeaderBounds(i).Contains(point))
                    return i;
            }

            return -1;
        }

        private ToolBoxItem ItemAt(Point point)
        {
            ToolBoxTab tab = SelectedTab;

            if (tab == null || tab.Control != null || !ContentBounds.Contains(point))
                return null;

            for (int i = 0; i < tab.Items.Count; i++)
            {
                if (ItemBounds(i).Contains(point))
                    return tab.Items[i];
            }

            return null;
        }

        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
            RefreshTabs();
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);

            int tabIndex = TabAt(e.Location);
            ToolBoxItem item = ItemAt(e.Location);

            if (tabIndex != hoverTabIndex || item != hoverItem)
            {
                hoverTabIndex = tabIndex;
                hoverItem = item;
                Invalidate();
            }
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            base.OnMouseLeave(e);
            hoverTabIndex = -1;
            hoverItem = null;
            Invalidate();
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);

            if (e.Button != MouseButtons.Left)
                return;

            int tabIndex = TabAt(e.Location);
            if (tabIndex != -1)
            {
                SelectedTabIndex = tabIndex;
                return;
            }

            ToolBoxItem item = ItemAt(e.Location);
            if (item != null && item != SelectedTab.SelectedItem)
            {
                SelectedTab.SelectedItem = item;

                if (ItemSelectionChanged != null)
                    ItemSelectionChanged(item, EventArgs.Empty);
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            Graphics g = e.Graphics;

            for (int i = 0; i < tabs.Count; i++)
                PaintHeader(g, i);

            ToolBoxTab tab = SelectedTab;
            if (tab == null || tab.Control != null)
                return;

            using (Brush background = new SolidBrush(ItemBackgroundColor))
                g.FillRectangle(background, ContentBounds);

            g.SetClip(ContentBounds);
            for (int i = 0; i < tab.Items.Count; i++)
                PaintItem(g, tab.Items[i], ItemBounds(i), tab.Items[i] == tab.SelectedItem);
            g.ResetClip();
        }

        private void PaintHeader(Graphics g, int index)
        {
            ToolBoxTab tab = tabs[index];
            Rectangle bounds = HeaderBounds(index);

            g.FillRectangle(SystemBrushes.Control, bounds);
            ControlPaint.DrawBorder3D(g, bounds, Border3DStyle.RaisedInner);

            int textLeft = bounds.X + 4;
            if (SmallImageList != null && tab.SmallImageIndex >= 0 && tab.SmallImageIndex < SmallImageList.Images.Count)
            {
                int side = bounds.Height - 4;
                g.DrawImage(SmallImageList.Images[tab.SmallImageIndex], new Rectangle(bounds.X + 2, bounds.Y + 2, side, side));
                textLeft += side + 2;
            }

            Color textColor = index == selectedTabIndex ? TabSelectedTextColor
                : index == hoverTabIndex ? TabHoverTextColor : TabNormalTextColor;
            Font font = index == selectedTabIndex ? new Font(Font, FontStyle.Bold) : Font;

            TextRenderer.DrawText(g, tab.Caption, font,
                new Rectangle(textLeft, bounds.Y, bounds.Right - textLeft, bounds.Height), textColor,
                TextFormatFlags.VerticalCenter | TextFormatFlags.Left | TextFormatFlags.EndEllipsis);

            if (font != Font)
                font.Dispose();
        }

        private void PaintItem(Graphics g, ToolBoxItem item, Rectangle bounds, bool selected)
        {
            bool hover = item == hoverItem;
            Color back = selected ? ItemSelectedColor : hover ? ItemHoverColor : ItemNormalColor;
            Color text = selected ? ItemSelectedTextColor : hover ? ItemHoverTextColor : ItemNormalTextColor;

            using (Brush brush = new SolidBrush(back))
                g.FillRectangle(brush, bounds);

            if (selected || hover)
            {
                using (Pen pen = new Pen(ItemBorderColor))
                    g.DrawRectangle(pen, bounds.X, bounds.Y, bounds.Width - 1, bounds.Height - 1);
            }

            TextRenderer.DrawText(g, item.Caption, Font, bounds, text,
                TextFormatFlags.VerticalCenter | TextFormatFlags.Left | TextFormatFlags.EndEllipsis);
        }
    }
}
