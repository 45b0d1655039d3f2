using System;
using System.Collections.Generic;
using System.Linq;
using Jalterex.Gps;
using NetTopologySuite.Geometries;

namespace Jalterex.Mapping.OpenLayers
{
    public static class NetTopologySuiteHelper
    {
        /// <summary>
        /// Metres in one degree of latitude.
        /// </summary>
        private const double MetresPerDegree = 111320.0;

        /// <summary>
        /// Buffers the line through roadCoords by half of diameter (metres) on each side and returns
        /// the rings of the result: for each polygon its shell, then its holes. The buffer is made in
        /// metres on a plane around the first point, so it keeps its width at any latitude.
        /// </summary>
        public static IEnumerable<ICollection<IGpsLocation>> CreatePolygon(ICollection<IGpsLocation> roadCoords, float diameter)
        {
            IGpsLocation origin = roadCoords.First();
            double lonScale = MetresPerDegree * Math.Cos(origin.Lat * Math.PI / 180.0);
            GeometryFactory factory = new GeometryFactory();
            Coordinate[] line = roadCoords
                .Select(p => new Coordinate((p.Long - origin.Long) * lonScale, (p.Lat - origin.Lat) * MetresPerDegree))
                .ToArray();
            Geometry buffer = line.Length == 1
                ? (Geometry)factory.CreatePoint(line[0]).Buffer(diameter / 2.0)
                : factory.CreateLineString(line).Buffer(diameter / 2.0);

            List<ICollection<IGpsLocation>> rings = new List<ICollection<IGpsLocation>>();
            for (int i = 0; i < buffer.NumGeometries; i++)
            {
                Polygon polygon = (Polygon)buffer.GetGeometryN(i);
                rings.Add(ToLocations(polygon.ExteriorRing, origin, lonScale));
                foreach (LineString hole in polygon.InteriorRings)
                {
                    rings.Add(ToLocations(hole, origin, lonScale));
                }
            }
            return rings;
        }

        private static ICollection<IGpsLocation> ToLocations(LineString ring, IGpsLocation origin, double lonScale)
        {
            return ring.Coordinates
                .Select(c => (IGpsLocation)new GpsLocation(origin.Lat + c.Y / MetresPerDegree, origin.Long + c.X / lonScale))
                .ToList();
        }
    }
}
