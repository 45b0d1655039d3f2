// Stand-in for Ascend.NET: only the members the code calls.
namespace Ascend
{
    /// <summary>
    /// Widths of the four edges of a control's border.
    /// </summary>
    public class Border
    {
        public Border(int all)
        {
            Left = Top = Right = Bottom = all;
        }

        internal int Left { get; private set; }
        internal int Top { get; private set; }
        internal int Right { get; private set; }
        internal int Bottom { get; private set; }
    }
}
