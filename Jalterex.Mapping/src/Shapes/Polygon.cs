using System.Collections.Generic;
using Jalterex.Gps;

namespace Jalterex.Mapping.Shapes
{
    public class Polygon : Shape
    {
        public IEnumerable<IGpsLocation> Locations { get; set; }
    }
}
