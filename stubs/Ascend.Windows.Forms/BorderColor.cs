// Stand-in for Ascend.NET: only the members the code calls.
using System.Drawing;

namespace Ascend
{
    /// <summary>
    /// Colours of the four edges of a control's border.
    /// </summary>
    public class BorderColor
    {
        public BorderColor(Color left, Color top, Color right, Color bottom)
        {
            Left = left;
            Top = top;
            Right = right;
            Bottom = bottom;
        }

        internal Color Left { get; private set; }
        internal Color Top { get; private set; }
        internal Color Right { get; private set; }
        internal Color Bottom { get; private set; }
    }
}
