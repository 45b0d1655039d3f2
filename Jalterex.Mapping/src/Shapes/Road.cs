using System.Collections.Generic;
using Jalterex.Gps;

namespace Jalterex.Mapping.Shapes
{
    /// <summary>
    /// A band of Diameter width along the Locations line.
    /// </summary>
    public class Road : Shape
    {
        public ICollection<IGpsLocation> Locations { get; set; }

        public float Diameter { get; set; }
    }
}
