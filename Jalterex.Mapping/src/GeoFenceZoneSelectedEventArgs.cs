using System;
using System.Collections.Generic;
using Jalterex.Gps;

namespace Jalterex.Mapping
{
    /// <summary>
    /// A geo-fencing zone the user drew on the map in capture mode.
    /// </summary>
    public class GeoFenceZoneSelectedEventArgs : EventArgs
    {
        /// <summary>
        /// A rectangle; Points holds its two corners.
        /// </summary>
        public GeoFenceZoneSelectedEventArgs(IGpsLocation topLeft, IGpsLocation bottomRight)
            : this(new List<IGpsLocation> { topLeft, bottomRight }, GeoFenceZoneType.Square)
        {
        }

        /// <summary>
        /// A circle around center.
        /// </summary>
        public GeoFenceZoneSelectedEventArgs(IGpsLocation center, double radius)
        {
            GeoFenceZoneType = GeoFenceZoneType.Circle;
            CircleCenter = center;
            CircleRadius = radius;
        }

        /// <summary>
        /// A polygon through points.
        /// </summary>
        public GeoFenceZoneSelectedEventArgs(ICollection<IGpsLocation> points)
            : this(points, GeoFenceZoneType.Polygon)
        {
        }

        /// <summary>
        /// The points are copied, so the caller may clear its list after raising the event.
        /// </summary>
        public GeoFenceZoneSelectedEventArgs(ICollection<IGpsLocation> points, GeoFenceZoneType zoneType)
        {
            GeoFenceZoneType = zoneType;
            Points = new List<IGpsLocation>(points);
        }

        public GeoFenceZoneType GeoFenceZoneType { get; private set; }

        public IGpsLocation CircleCenter { get; private set; }

        public double CircleRadius { get; private set; }

        public ICollection<IGpsLocation> Points { get; private set; }
    }
}
