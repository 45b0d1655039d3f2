using System.Collections.Generic;

namespace Jalterex.Mapping.Shapes
{
    public class Polyline : Shape
    {
        public IEnumerable<LineSegment> Segments { get; set; }
    }
}
