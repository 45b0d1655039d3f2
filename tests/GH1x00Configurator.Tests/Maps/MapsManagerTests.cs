using System;
using System.Collections.Generic;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using GH1x00Configurator.Common.Mapping;
using Jalterex.Gps;
using Jalterex.Mapping;
using Jalterex.Mapping.Shapes;
using Xunit;

namespace GH1x00Configurator.Tests.Maps
{
    /// <summary>
    /// MapsManager with the maps GetAvailableMaps finds beside the test assembly: the stand-in
    /// panel map (Jalterex.Mapping.Panel.dll).
    /// </summary>
    public class MapsManagerTests
    {
        /// <summary>
        /// The default manager is shared by every test in the process, so maps and their contents
        /// carry over between tests.
        /// </summary>
        private static readonly MapsManager Maps = MapsManager.Default;

        private static IInterMap GeoFenceMap()
        {
            // Repeated calls return the same set (asserted below), so the helpers can call this
            // each time.
            Maps.GetAvailableMaps(TypeMap.GeoFence, new Dictionary<string, object>());
            return Maps.MapsGeoFence["Panel"];
        }

        private static IInterMap LogMap()
        {
            Maps.GetAvailableMaps(TypeMap.Log, new Dictionary<string, object>());
            return Maps.MapsLog["Panel"];
        }

        private static void Mouse(Control control, string method, int x, int y)
        {
            // The mouse handlers are protected. Reflection raises them as real left-button input
            // would.
            typeof(Control).GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic)
                .Invoke(control, new object[] { new MouseEventArgs(MouseButtons.Left, 1, x, y, 0) });
        }

        [Fact]
        public void EachMapSetGetsItsOwnMapsAndCallsGoToThatSet()
        {
            IInterMap geo = GeoFenceMap(), log = LogMap();
            Assert.NotSame(geo, log);
            Assert.Same(Maps.MapsLog, Maps.GetAvailableMaps(TypeMap.Log, new Dictionary<string, object>()));
            log.CenterAt(new GpsLocation(0, 0));
            geo.CenterAt(new GpsLocation(0, 0));

            // A pin goes to the log maps and centers them; the geo-fence map stays put.
            Maps.AddPushpin(new Pushpin(new GpsLocation(54.7, 25.3), "t", "d", Symbol.RedDot));
            Assert.Equal(54.7, log.GetCenter().Lat, 6);
            Assert.Equal(0, geo.GetCenter().Lat, 6);

            // A zoomed circle goes to the geo-fence maps only.
            Maps.DrawCircle(TypeMap.GeoFence, 21.1, 55.7, 500, true, Color.Red, Color.Orange, 3);
            Assert.Equal(55.7, geo.GetCenter().Lat, 3);
            Assert.Equal(54.7, log.GetCenter().Lat, 6);

            // ZoomTo centres on the midpoint of the corners: latitude (10 + 0) / 2 = 5, longitude
            // (20 + 30) / 2 = 25.
            Maps.ZoomTo(TypeMap.Log, new GpsLocation(10, 20), new GpsLocation(0, 30));
            Assert.Equal(5, log.GetCenter().Lat, 6);
            Assert.Equal(25, log.GetCenter().Long, 6);

            int pin = log.AddPushpin(new Pushpin(new GpsLocation(1, 1), "", "", Symbol.GreenDot), false);
            int line = log.DrawPolyline(new Jalterex.Mapping.Polyline(new List<IGpsLocation> { new GpsLocation(1, 1), new GpsLocation(2, 2) }, Color.Blue, 2), false);
            Maps.ClearPushpins(TypeMap.Log);
            Maps.ClearPolylines(TypeMap.Log);
            // Clearing by map type also removes items added to a map directly, so their ids are no
            // longer found.
            Assert.False(log.ClearPushpin(pin));
            Assert.False(log.ClearPolyline(line));
        }

        [Fact]
        public void CaptureModeRaisesTheDrawnZoneUntilExited()
        {
            IInterMap geo = GeoFenceMap();
            Control control = geo.MapControl;
            var zones = new List<GeoFenceZoneSelectedEventArgs>();
            EventHandler<GeoFenceZoneSelectedEventArgs> handler = (s, e) => zones.Add(e);
            Maps.GeoFencingZoneEvent += handler;
            try
            {
                // Centring at 0,0 on zoom 10 gives pixel offsets a known size in degrees.
                geo.CenterAt(new GpsLocation(0, 0), 10);
                Maps.EnterGeoFencingCaptureMode(GeoFenceZoneType.Circle);
                // A circle is drawn by one drag: the press is the centre and the release sets the
                // radius.
                Mouse(control, "OnMouseDown", 320, 240);
                Mouse(control, "OnMouseUp", 330, 240);
                Assert.Single(zones);
                Assert.Equal(GeoFenceZoneType.Circle, zones[0].GeoFenceZoneType);
                Assert.Equal(0, zones[0].CircleCenter.Lat, 6);
                // 10 pixels at zoom 10 are 10 * 360 / 2^10 / 256 degrees of longitude.
                Assert.Equal(GpsUtil.Distance(0, 0, 10 * 360.0 / 1024 / 256, 0), zones[0].CircleRadius, 6);

                Maps.EnterGeoFencingCaptureMode(GeoFenceZoneType.Polygon);
                Mouse(control, "OnMouseDown", 300, 200);
                Mouse(control, "OnMouseDown", 340, 200);
                Mouse(control, "OnMouseDown", 340, 240);
                // The repeated click on the last corner and the double-click add no point, so the
                // zone has three corners.
                Mouse(control, "OnMouseDown", 340, 240);
                Mouse(control, "OnMouseDoubleClick", 340, 240);
                Assert.Equal(2, zones.Count);
                Assert.Equal(GeoFenceZoneType.Polygon, zones[1].GeoFenceZoneType);
                Assert.Equal(3, zones[1].Points.Count);

                // Once capture mode is exited, drags raise no zone.
                Maps.ExitGeoFencingCaptureMode();
                Mouse(control, "OnMouseDown", 300, 200);
                Mouse(control, "OnMouseUp", 310, 200);
                Assert.Equal(2, zones.Count);
            }
            finally
            {
                // The manager is shared, so the handler and the capture mode are undone even when
                // an assertion fails.
                Maps.GeoFencingZoneEvent -= handler;
                Maps.ExitGeoFencingCaptureMode();
            }
        }

        [Fact]
        public void DrawShapesDrawsEachShapeWithItsOwnOverload()
        {
            IInterMap map = LogMap();
            var circle = new Circle { Longitude = 25, Latitude = 54, Radius = 100, BorderColor = Color.Red };
            var rectangle = new Jalterex.Mapping.Shapes.Rectangle { West = 25, North = 55, East = 26, South = 54, FillColor = Color.Green, Name = "r" };
            var polygon = new Polygon { Locations = new List<IGpsLocation> { new GpsLocation(1, 1), new GpsLocation(1, 2), new GpsLocation(2, 2) } };
            var road = new Road { Locations = new List<IGpsLocation> { new GpsLocation(1, 1), new GpsLocation(2, 2) }, Diameter = 50 };
            var line = new Jalterex.Mapping.Shapes.Polyline { Segments = new List<LineSegment> { new LineSegment(new GpsLocation(1, 1), new GpsLocation(2, 2), Color.Blue, 2) } };
            var other = new OtherShape();

            IDictionary<Shape, int> ids = map.DrawShapes(new List<Shape> { circle, rectangle, polygon, road, line, other }, true);

            // A shape with no drawing overload gets -1.
            Assert.Equal(-1, ids[other]);
            // Ids are kept per shape kind, so a circle's id does not clear a polygon.
            Assert.False(map.ClearPolygon(ids[circle]));
            Assert.True(map.ClearCircle(ids[circle]));
            Assert.True(map.ClearRectangle(ids[rectangle]));
            Assert.True(map.ClearPolygon(ids[polygon]));
            Assert.True(map.ClearRoadPolygon(ids[road]));
            Assert.True(map.ClearPolyline(ids[line]));
        }

        private sealed class OtherShape : Shape
        {
        }
    }
}
