// Stand-in for Ascend.NET: only the members the code calls.
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace Ascend.Windows.Forms
{
    /// <summary>
    /// Caption bar: its Text on a gradient background, with a one pixel border of per-edge
    /// colours.
    /// </summary>
    public class GradientCaption : Control
    {
        private static readonly Border CaptionBorder = new Border(1);

        public GradientCaption()
        {
            SetStyle(ControlStyles.SupportsTransparentBackColor | ControlStyles.ResizeRedraw |
                     ControlStyles.OptimizedDoubleBuffer | ControlStyles.AllPaintingInWmPaint | ControlStyles.UserPaint, true);
            GradientHighColor = SystemColors.ActiveCaption;
            GradientLowColor = SystemColors.GradientActiveCaption;
        }

        public Color GradientHighColor { get; set; }
        public Color GradientLowColor { get; set; }
        public BorderColor BorderColor { get; set; }

        protected override void OnTextChanged(System.EventArgs e)
        {
            base.OnTextChanged(e);
            Invalidate();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            GradientPainter.PaintBackground(e.Graphics, ClientRectangle, GradientHighColor, GradientLowColor, LinearGradientMode.Vertical);
            GradientPainter.PaintBorder(e.Graphics, ClientRectangle, CaptionBorder, BorderColor);

            Rectangle textBounds = Rectangle.Inflate(ClientRectangle, -4, 0);
            TextRenderer.DrawText(e.Graphics, Text, Font, textBounds, ForeColor,
                TextFormatFlags.VerticalCenter | TextFormatFlags.Left | TextFormatFlags.EndEllipsis);
        }
    }
}
