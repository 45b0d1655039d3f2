// Stand-in for Ascend.NET: only the members the code calls.
using System.Drawing;
using System.Drawing.Drawing2D;

namespace Ascend.Windows.Forms
{
    /// <summary>
    /// Paints the gradient background and the border the gradient controls share.
    /// </summary>
    internal static class GradientPainter
    {
        public static void PaintBackground(Graphics g, Rectangle bounds, Color high, Color low, LinearGradientMode mode)
        {
            if (bounds.Width <= 0 || bounds.Height <= 0)
                return;

            using (LinearGradientBrush brush = new LinearGradientBrush(bounds, high, low, mode))
                g.FillRectangle(brush, bounds);
        }

        public static void PaintBorder(Graphics g, Rectangle bounds, Border border, BorderColor colors)
        {
            if (border == null || colors == null)
                return;

            Fill(g, colors.Left, bounds.Left, bounds.Top, border.Left, bounds.Height);
            Fill(g, colors.Top, bounds.Left, bounds.Top, bounds.Width, border.Top);
            Fill(g, colors.Right, bounds.Right - border.Right, bounds.Top, border.Right, bounds.Height);
            Fill(g, colors.Bottom, bounds.Left, bounds.Bottom - border.Bottom, bounds.Width, border.Bottom);
        }

        private static void Fill(Graphics g, Color color, int x, int y, int width, int height)
        {
            using (SolidBrush brush = new SolidBrush(color))
                g.FillRectangle(brush, x, y, width, height);
        }
    }
}
