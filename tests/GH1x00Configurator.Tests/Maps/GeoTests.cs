using System;
using System.Collections.Generic;
using System.Linq;
using Jalterex.Gps;
using Jalterex.Mapping.GeoCalculation;
using Xunit;

namespace GH1x00Configurator.Tests.Maps
{
    public class GeoTests
    {
        /// <summary>
        /// Corners run in order around the square, so the polygon never crosses itself.
        /// </summary>
        private static IGpsLocation[] Square(double lat, double lon, double size)
        {
            return new IGpsLocation[]
            {
                new GpsLocation(lat, lon), new GpsLocation(lat, lon + size),
                new GpsLocation(lat + size, lon + size), new GpsLocation(lat + size, lon)
            };
        }

        [Fact]
        public void PolygonIntersectMeasuresOverlappingNestedAndDisjointPolygons()
        {
            var intersect = new PolygonIntersect();
            // Two 2x2 squares overlapping in a 1x2 band, a 1x1 square inside a 2x2, two apart.
            Assert.Equal(2.0, Math.Abs(intersect.IntersectionArea(Square(0, 0, 2), Square(0, 1, 2))), 3);
            Assert.Equal(1.0, Math.Abs(intersect.IntersectionArea(Square(0, 0, 2), Square(0.5, 0.5, 1))), 3);
            Assert.False(intersect.IsAreasIntersecting(Square(0, 0, 1), Square(5, 5, 1)));
            Assert.True(intersect.IsAreasIntersecting(Square(0, 0, 2), Square(0.5, 0.5, 1)));
            // Two points make no polygon, and the area comes out 0 rather than an error.
            Assert.Equal(0, intersect.IntersectionArea(Square(0, 0, 2), Square(0, 1, 2).Take(2).ToArray()));
        }

        [Fact]
        public void DistanceIsHaversineKilometresInBothForms()
        {
            // One degree of latitude on the 6366.707 km sphere.
            Assert.Equal(111.12, GpsUtil.Distance(25, 54, 25, 55), 2);
            // The four-number form takes longitude before latitude; GpsLocation takes latitude
            // first.
            Assert.Equal(GpsUtil.Distance(25.28, 54.69, 21.14, 55.71),
                         GpsUtil.Distance(new GpsLocation(54.69, 25.28), new GpsLocation(55.71, 21.14)), 9);
            Assert.Equal(0, GpsUtil.Distance(10, 10, 10, 10), 9);
        }

        [Fact]
        public void CircleToPolygonPutsChordSpacedPointsOnTheRadius()
        {
            var center = new GpsLocation(54.7, 25.3);
            ICollection<IGpsLocation> circle = GpsUtil.CircleToPolygon(center, 2, 1);
            // With radius 2 km and 1 km spacing, 2π·2 ≈ 12.57 rounds up to 13 points.
            Assert.Equal((int)Math.Ceiling(2 * Math.PI * 2), circle.Count);
            Assert.All(circle, p => Assert.Equal(2, GpsUtil.Distance(center, p), 6));
            // A circle too small for the spacing still gets 3 points, the fewest a polygon can
            // have.
            Assert.Equal(3, GpsUtil.CircleToPolygon(center, 0.01, 1).Count);
        }
    }
}
