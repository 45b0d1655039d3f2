using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace GH1x00Configurator.Configuration.ControlsEx
{
    /// <summary>
    /// A row of cells, one per geofence group, numbered as the zone tabs, green while the group is enabled.
    /// </summary>
    public class ColorMatricUserControl : UserControl
    {
        private const int CellCount = 10;
        /// <summary>
        /// Keys are group numbers from 0. A missing key draws as disabled, and keys outside 0..9
        /// are never drawn.
        /// </summary>
        private readonly Dictionary<int, bool> _enabled = new Dictionary<int, bool>();

        public ColorMatricUserControl()
        {
            DoubleBuffered = true;
        }

        public void Set(int groupNum, bool enabled)
        {
            _enabled[groupNum] = enabled;
            Invalidate();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            // Integer division: a 205-pixel-wide control gets 20-pixel cells and leaves 5 pixels
            // blank at the right.
            int width = ClientSize.Width / CellCount;
            for (int i = 0; i < CellCount; i++)
            {
                bool enabled;
                _enabled.TryGetValue(i, out enabled);
                // One pixel less each way so the border stays inside the cell.
                Rectangle cell = new Rectangle(i * width, 0, width - 1, ClientSize.Height - 1);
                // Disabling the whole control grays every cell.
                using (Brush brush = new SolidBrush(enabled && Enabled ? Color.LimeGreen : Color.LightGray))
                {
                    e.Graphics.FillRectangle(brush, cell);
                }
                e.Graphics.DrawRectangle(Pens.Gray, cell);
                // The label is one-based, so key 0 shows "1".
                TextRenderer.DrawText(e.Graphics, (i + 1).ToString(), Font, cell, ForeColor, TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter);
            }
        }
    }
}
