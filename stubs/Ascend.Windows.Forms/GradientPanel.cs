// Stand-in for Ascend.NET: only the members the code calls.
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace Ascend.Windows.Forms
{
    /// <summary>
    /// Panel with a gradient background and an optional border of per-edge colours.
    /// </summary>
    public class GradientPanel : Panel
    {
        public GradientPanel()
        {
            SetStyle(ControlStyles.SupportsTransparentBackColor | ControlStyles.ResizeRedraw |
                     ControlStyles.OptimizedDoubleBuffer | ControlStyles.AllPaintingInWmPaint | ControlStyles.UserPaint, true);
            GradientHighColor = SystemColors.ControlLightLight;
            GradientLowColor = SystemColors.ControlDark;
            GradientMode = LinearGradientMode.Vertical;
        }

        public Color GradientHighColor { get; set; }
        public Color GradientLowColor { get; set; }
        public LinearGradientMode GradientMode { get; set; }
        public Border Border { get; set; }
        public BorderColor BorderColor { get; set; }
        public bool AntiAlias { get; set; }

        protected override void OnPaintBackground(PaintEventArgs e)
        {
            base.OnPaintBackground(e);
            GradientPainter.PaintBackground(e.Graphics, ClientRectangle, GradientHighColor, GradientLowColor, GradientMode);
            GradientPainter.PaintBorder(e.Graphics, ClientRectangle, Border, BorderColor);
        }
    }
}
