// Stand-in for NJFLib.Controls (CollapsibleSplitter): only the members the code calls.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace NJFLib.Controls
{
    /// <summary>
    /// Splitter with a handle in its middle: clicking the handle hides ControlToHide (or shows
    /// it again), sliding it in steps when UseAnimations is on. Elsewhere the splitter drags as
    /// usual.
    /// </summary>
    public class CollapsibleSplitter : Splitter
    {
        private const int HandleLength = 115;

        private readonly Timer animationTimer = new Timer();
        private bool handleHot;
        private bool collapsing;
        private int expandedSize;

        public CollapsibleSplitter()
        {
            SetStyle(ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw, true);
            AnimationDelay = 20;
            AnimationStep = 20;
            BorderStyle3D = Border3DStyle.Flat;
            VisualStyle = VisualStyles.Mozilla;
            UseAnimations = true;
            animationTimer.Tick += AnimationTimer_Tick;
        }

        /// <summary>Milliseconds between two animation steps.</summary>
        public int AnimationDelay { get; set; }

        /// <summary>Pixels the hidden control grows or shrinks by in one animation step.</summary>
        public int AnimationStep { get; set; }

        public Border3DStyle BorderStyle3D { get; set; }

        public Control ControlToHide { get; set; }

        /// <summary>Grow (or shrink) the parent form by the control's size as it shows (hides).</summary>
        public bool ExpandParentForm { get; set; }

        public bool UseAnimations { get; set; }

        /// <summary>
        /// The style is stored only. This stub paints the handle the same way for every style,
        /// while the library draws it differently per style.
        /// </summary>
        public VisualStyles VisualStyle { get; set; }

        private bool IsHorizontal
        {
            get { return Dock == DockStyle.Top || Dock == DockStyle.Bottom; }
        }

        private Rectangle HandleBounds
        {
            get
            {
                return IsHorizontal
                    ? new Rectangle((Width - HandleLength) / 2, 0, HandleLength, Height)
                    : new Rectangle(0, (Height - HandleLength) / 2, Width, HandleLength);
            }
        }

        private int ControlSize
        {
            get { return IsHorizontal ? ControlToHide.Height : ControlToHide.Width; }
            set
            {
                if (IsHorizontal)
                    ControlToHide.Height = value;
                else
                    ControlToHide.Width = value;
            }
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            bool hot = HandleBounds.Contains(e.Location);
            if (hot != handleHot)
            {
                handleHot = hot;
                Cursor = hot ? Cursors.Hand : (IsHorizontal ? Cursors.HSplit : Cursors.VSplit);
                Invalidate();
            }

            if (!hot)
                base.OnMouseMove(e);
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            base.OnMouseLeave(e);
            handleHot = false;
            Invalidate();
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            // A press on the handle toggles the control instead of starting a drag.
            if (ControlToHide != null && e.Button == MouseButtons.Left && HandleBounds.Contains(e.Location))
            {
                ToggleState();
                return;
            }

            base.OnMouseDown(e);
        }

        private void ToggleState()
        {
            if (animationTimer.Enabled)
                return;

            collapsing = ControlToHide.Visible;

            if (collapsing)
                expandedSize = ControlSize;

            if (ExpandParentForm && FindForm() != null)
            {
                Form form = FindForm();
                int change = collapsing ? -expandedSize : expandedSize;
                if (IsHorizontal)
                    form.Height += change;
                else
                    form.Width += change;
            }

            if (!UseAnimations)
            {
                ControlToHide.Visible = !collapsing;
                Invalidate();
                return;
            }

            if (!collapsing)
            {
                ControlSize = 0;
                ControlToHide.Visible = true;
            }

            animationTimer.Interval = Math.Max(1, AnimationDelay);
            animationTimer.Start();
        }

        private void AnimationTimer_Tick(object sender, EventArgs e)
        {
            int step = Math.Max(1, AnimationStep);

            if (collapsing)
            {
                if (ControlSize - step > 0)
                {
                    ControlSize -= step;
                    return;
                }

                ControlToHide.Visible = false;
            }
            else if (ControlSize + step < expandedSize)
            {
                ControlSize += step;
                return;
            }

            // The control keeps its expanded size, hidden or shown.
            ControlSize = expandedSize;
            animationTimer.Stop();
            Invalidate();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            Graphics g = e.Graphics;
            Rectangle handle = HandleBounds;

            ControlPaint.DrawBorder3D(g, ClientRectangle, BorderStyle3D);

            using (Brush back = new SolidBrush(handleHot ? SystemColors.ControlLightLight : BackColor))
                g.FillRectangle(back, handle);
            ControlPaint.DrawBorder3D(g, handle, Border3DStyle.RaisedInner);

            // Dots along the handle, between the two arrows.
            for (int i = 12; i < HandleLength - 12; i += 3)
            {
                Rectangle dot = IsHorizontal
                    ? new Rectangle(handle.X + i, handle.Y + handle.Height / 2 - 1, 1, 1)
                    : new Rectangle(handle.X + handle.Width / 2 - 1, handle.Y + i, 1, 1);
                g.FillRectangle(SystemBrushes.ControlDark, dot);
            }

            DrawArrow(g, handle, true);
            DrawArrow(g, handle, false);
        }

        /// <summary>
        /// An arrow pointing the way the control moves on the next click: towards it when shown
        /// (to hide it), away from it when hidden.
        /// </summary>
        private void DrawArrow(Graphics g, Rectangle handle, bool atStart)
        {
            bool towardsControl = ControlToHide == null || ControlToHide.Visible;
            bool pointsBack = (Dock == DockStyle.Left || Dock == DockStyle.Top) == towardsControl;
            int along = atStart ? 4 : HandleLength - 8;
            int across = (IsHorizontal ? handle.Height : handle.Width) / 2;
            int tip = pointsBack ? 0 : 3;
            int root = pointsBack ? 3 : 0;

            Point[] points = IsHorizontal
                ? new[] { new Point(handle.X + along, handle.Y + across + root - 2), new Point(handle.X + along + 4, handle.Y + across + root - 2), new Point(handle.X + along + 2, handle.Y + across + tip - 2) }
                : new[] { new Point(handle.X + across + root - 2, handle.Y + along), new Point(handle.X + across + root - 2, handle.Y + along + 4), new Point(handle.X + across + tip - 2, handle.Y + along + 2) };

            g.FillPolygon(SystemBrushes.ControlDarkDark, points);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
                animationTimer.Dispose();

            base.Dispose(disposing);
        }
    }
}
