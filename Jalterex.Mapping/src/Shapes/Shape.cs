using System.Drawing;

namespace Jalterex.Mapping.Shapes
{
    /// <summary>
    /// A zone drawn on the map. An empty FillColor draws the outline only.
    /// </summary>
    public abstract class Shape
    {
        public string Name { get; set; }

        public Color BorderColor { get; set; }

        public Color FillColor { get; set; }

        public int BorderWidth { get; set; }
    }
}
