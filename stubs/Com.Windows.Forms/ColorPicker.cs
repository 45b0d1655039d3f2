// Stand-in for Com.Windows.Forms (ColorPicker): only the members the code calls.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Com.Windows.Forms
{
    /// <summary>
    /// Shows a colour as a swatch with its name; a click (or Enter/Space) opens the colour
    /// dialog to choose another one, unless ReadOnly.
    /// </summary>
    public class ColorPicker : Control
    {
        private Color value = Color.Black;

        public ColorPicker()
        {
            SetStyle(ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw | ControlStyles.Selectable, true);
        }

        public Color Value
        {
            get { return value; }
            set
            {
                this.value = value;
                Invalidate();
            }
        }

        public bool ReadOnly { get; set; }

        /// <summary>
        /// Design-time context of the picker; not used at run time.
        /// </summary>
        public object Context { get; set; }

        protected override void OnClick(EventArgs e)
        {
            base.OnClick(e);
            Focus();
            ChooseColor();
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            base.OnKeyDown(e);

            if (e.KeyCode == Keys.Enter || e.KeyCode == Keys.Space)
                ChooseColor();
        }

        protected override void OnEnabledChanged(EventArgs e)
        {
            base.OnEnabledChanged(e);
            Invalidate();
        }

        private void ChooseColor()
        {
            if (ReadOnly)
                return;

            using (ColorDialog dialog = new ColorDialog())
            {
                dialog.Color = Value;

                if (dialog.ShowDialog(FindForm()) == DialogResult.OK)
                    Value = dialog.Color;
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            Graphics g = e.Graphics;
            Rectangle bounds = ClientRectangle;

            g.Clear(Enabled ? BackColor : SystemColors.Control);
            ControlPaint.DrawBorder3D(g, bounds, Border3DStyle.Sunken);

            Rectangle swatch = new Rectangle(bounds.X + 4, bounds.Y + 4, Math.Max(0, bounds.Height - 8) * 2, Math.Max(0, bounds.Height - 8));
            using (Brush brush = new SolidBrush(Value))
                g.FillRectangle(brush, swatch);
            g.DrawRectangle(SystemPens.WindowFrame, swatch);

            Rectangle textBounds = new Rectangle(swatch.Right + 4, bounds.Y, Math.Max(0, bounds.Right - swatch.Right - 8), bounds.Height);
            TextRenderer.DrawText(g, Value.IsNamedColor ? Value.Name : ColorTranslator.ToHtml(Value), Font, textBounds,
                Enabled ? ForeColor : SystemColors.GrayText, TextFormatFlags.VerticalCenter | TextFormatFlags.Left);

            if (Focused)
                ControlPaint.DrawFocusRectangle(g, Rectangle.Inflate(bounds, -2, -2));
        }
    }
}
