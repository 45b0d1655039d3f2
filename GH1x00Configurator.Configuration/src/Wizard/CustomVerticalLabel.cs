using System;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing.Text;

namespace GH1x00Configurator.Configuration.Wizard
{
    /// <summary>
    /// This control draws its Name, not its Text, rotated a quarter turn into a background bitmap.
    /// </summary>
    internal class CustomVerticalLabel : Control
    {
        public CustomVerticalLabel() : base() 
        {
            InitializeComponent();
        }

        protected override void Dispose(bool disposing)
        {
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
        }

        private System.ComponentModel.IContainer components = null;

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.SizeChanged += new EventHandler(this.VerticalLabel_SizeChanged);
        }

        /// <summary>
        /// The bitmap is rebuilt on resize so that its size tracks the control.
        /// </summary>
        private void VerticalLabel_SizeChanged(object sender, EventArgs e)
        {
            this.GenerateTexture();
        }

        private void GenerateTexture()
        {
            if (this.Width <= 0 || this.Height <= 0)
                return;

            //Sets the text alignment to the middle
            StringFormat fmt = new StringFormat();
            fmt.Alignment = StringAlignment.Center;
            fmt.LineAlignment = StringAlignment.Center;
            fmt.Trimming = StringTrimming.EllipsisCharacter;

            //Generates a new bitmap with swaped width, height
            //to get the vertical flow
            Bitmap bmp = new Bitmap(this.Height, this.Width);
            // This Graphics and the earlier bitmaps are never disposed, so each resize allocates
            // new ones.
            Graphics graph = Graphics.FromImage(bmp);

            //Clears the control
            graph.Clear(this.BackColor);

            //Write the text we want
            SolidBrush brush = new SolidBrush(this.ForeColor);
            // Single-bit grid-fit text has no anti-alias fringe blended against BackColor.
            graph.TextRenderingHint = TextRenderingHint.SingleBitPerPixelGridFit;
            graph.DrawString(this.Name, this.Font, brush,
                             new Rectangle(0, 0, bmp.Width, bmp.Height), fmt);

            //Deletes the brush from memory
            brush.Dispose();

            //Chances the bitmap angle to get
            //the real vertical flow
            bmp.RotateFlip(RotateFlipType.Rotate270FlipNone);

            //Assigns the backgroud image to the generated bitmap
            this.BackgroundImage = bmp;
        }
    }
}
