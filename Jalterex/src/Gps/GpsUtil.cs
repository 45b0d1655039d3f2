using System;
using System.Collections.Generic;

namespace Jalterex.Gps
{
    /// <summary>
    /// Great-circle calculations on a sphere. Distances are in kilometres.
    /// </summary>
    public static class GpsUtil
    {
        /// <summary>
        /// Sphere radius in kilometres.
        /// </summary>
        private const double EarthRadius = 6366.707;

        /// <summary>
        /// Haversine distance in kilometres. Each point is given longitude first, then latitude.
        /// </summary>
        public static double Distance(double lon1, double lat1, double lon2, double lat2)
        {
            double rLat1 = ToRadians(lat1);
            double rLat2 = ToRadians(lat2);
            double dLat = rLat2 - rLat1;
            double dLon = ToRadians(lon2) - ToRadians(lon1);

            double a = Math.Sin(dLat / 2) * Math.Sin(dLat / 2) +
                       Math.Cos(rLat1) * Math.Cos(rLat2) * Math.Sin(dLon / 2) * Math.Sin(dLon / 2);
            double c = 2 * Math.Atan2(Math.Sqrt(a), Math.Sqrt(1 - a));
            return EarthRadius * c;
        }

        public static double Distance(IGpsLocation from, IGpsLocation to)
        {
            return Distance(from.Long, from.Lat, to.Long, to.Lat);
        }

        /// <summary>
        /// Points of a circle around center, radius and chordLength in kilometres: as many points
        /// as chords of about chordLength fit the circumference, at least three.
        /// </summary>
        public static ICollection<IGpsLocation> CircleToPolygon(IGpsLocation center, double radius, double chordLength)
        {
            int count = Math.Max(3, (int)Math.Ceiling(2 * Math.PI * radius / chordLength));
            double lat = ToRadians(center.Lat);
            double lon = ToRadians(center.Long);
            double angle = radius / EarthRadius;
            List<IGpsLocation> points = new List<IGpsLocation>(count);
            for (int i = 0; i < count; i++)
            {
                // Destination point from the center along bearing i * 360 / count degrees.
                double bearing = 2 * Math.PI * i / count;
                double pLat = Math.Asin(Math.Sin(lat) * Math.Cos(angle) + Math.Cos(lat) * Math.Sin(angle) * Math.Cos(bearing));
                double pLon = lon + Math.Atan2(Math.Sin(bearing) * Math.Sin(angle) * Math.Cos(lat),
                                               Math.Cos(angle) - Math.Sin(lat) * Math.Sin(pLat));
                points.Add(new GpsLocation(pLat * 180 / Math.PI, pLon * 180 / Math.PI));
            }
            return points;
        }

        private static double ToRadians(double degrees)
        {
            return degrees * Math.PI / 180.0;
        }
    }
}
