// Stand-in for Ascend.NET: only the members the code calls.
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace Ascend.Windows.Forms
{
    /// <summary>
    /// A separator line that fades from dark to the control colour across its width.
    /// </summary>
    public class GradientLine : Control
    {
        public GradientLine()
        {
            SetStyle(ControlStyles.SupportsTransparentBackColor | ControlStyles.ResizeRedraw |
                     ControlStyles.OptimizedDoubleBuffer | ControlStyles.AllPaintingInWmPaint | ControlStyles.UserPaint, true);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            GradientPainter.PaintBackground(e.Graphics, ClientRectangle, SystemColors.ControlDark, SystemColors.Control, LinearGradientMode.Horizontal);
        }
    }
}
