// Stand-in map renderer: an IInterMap that draws pins, lines and zones on a plain panel and raises
// the click, key and geo-fence zone events; it lets the map jobs run where no map control runs.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Jalterex.Gps;

namespace Jalterex.Mapping.Panel
{
    public class PanelMap : InterMapBase
    {
        /// <summary>
        /// A drawn zone: a ring of points, or a circle around Center of Radius kilometres.
        /// </summary>
        private sealed class Zone
        {
            public List<IGpsLocation> Points;
            public IGpsLocation Center;
            public double Radius;
            public bool Closed = true;
            public float Diameter;
            public Color Border;
            public Color Fill;
            public int Width;
            public string Name;
        }

        private readonly object _sync = new object();
        private readonly Dictionary<int, Pushpin> _pushpins = new Dictionary<int, Pushpin>();
        private readonly Dictionary<int, Polyline> _polylines = new Dictionary<int, Polyline>();
        private readonly Dictionary<int, Zone> _rectangles = new Dictionary<int, Zone>();
        private readonly Dictionary<int, Zone> _circles = new Dictionary<int, Zone>();
        private readonly Dictionary<int, Zone> _polygons = new Dictionary<int, Zone>();
        private readonly Dictionary<int, Zone> _roads = new Dictionary<int, Zone>();
        private int _nextId = 1;
        private PanelMapControl _control;
        private bool _enabled = true;

        private GeoFenceZoneType _captureType = GeoFenceZoneType.None;
        private Color _captureColor;
        private int _captureWidth;
        private List<IGpsLocation> _capturePoints;
        private IGpsLocation _captureAnchor;
        private Zone _captured;

        public override string ID
        {
            get { return "Panel"; }
        }

        public override string Name
        {
            get { return "Panel"; }
        }

        public override bool Available
        {
            get { return true; }
        }

        public override bool Enabled
        {
            get { return _enabled; }
            set { _enabled = value; }
        }

        public override bool Visible
        {
            get { return _control != null && _control.Visible; }
        }

        public override Control MapControl
        {
            get { return Control; }
        }

        public override Icon MapIcon
        {
            get { return null; }
        }

        public override bool SupportsPrinting
        {
            get { return false; }
        }

        public override bool SuppressMapRedrawing { get; set; }

        private PanelMapControl Control
        {
            get { return _control ?? (_control = new PanelMapControl(this)); }
        }

        public override void Close()
        {
            ExitGeoFencingCaptureMode();
        }

        public override void Shown()
        {
        }

        public override void Print(string title)
        {
            throw new NotSupportedException();
        }

        public override void ClearGPSLayer()
        {
            lock (_sync)
            {
                _pushpins.Clear();
                _polylines.Clear();
                _rectangles.Clear();
                _circles.Clear();
                _polygons.Clear();
                _roads.Clear();
            }
            Control.Redraw();
        }

        #region Zones

        public override int DrawRectangle(double lt_x, double lt_y, double rb_x, double rb_y, bool zoom, Color color, int lineWidth)
        {
            return DrawRectangle(lt_x, lt_y, rb_x, rb_y, zoom, color, Color.Empty, lineWidth, null);
        }

        public override int DrawRectangle(double lt_x, double lt_y, double rb_x, double rb_y, bool zoom, Color color, Color fillColor, int lineWidth)
        {
            return DrawRectangle(lt_x, lt_y, rb_x, rb_y, zoom, color, fillColor, lineWidth, null);
        }

        public override int DrawRectangle(double lt_x, double lt_y, double rb_x, double rb_y, bool zoom, Color color, Color fillColor, int lineWidth, string rectangleName)
        {
            List<IGpsLocation> points = new List<IGpsLocation>
            {
                new GpsLocation(lt_y, lt_x), new GpsLocation(lt_y, rb_x), new GpsLocation(rb_y, rb_x), new GpsLocation(rb_y, lt_x)
            };
            return AddZone(_rectangles, new Zone { Points = points, Border = color, Fill = fillColor, Width = lineWidth, Name = rectangleName }, zoom);
        }

        public override bool ClearRectangle(int id)
        {
            return Remove(_rectangles, id);
        }

        public override void ClearAllRectangles()
        {
            RemoveAll(_rectangles);
        }

        public override int DrawCircle(double longitude, double latitude, double radius, bool zoom, Color borderLineColor, int borderLineWidth)
        {
            return DrawCircle(longitude, latitude, radius, zoom, borderLineColor, Color.Empty, borderLineWidth, null);
        }

        public override int DrawCircle(double longitude, double latitude, double radius, bool zoom, Color borderLineColor, Color fillColor, int borderLineWidth)
        {
            return DrawCircle(longitude, latitude, radius, zoom, borderLineColor, fillColor, borderLineWidth, null);
        }

        /// <summary>
        /// radius is in kilometres, as the zones of the program keep it.
        /// </summary>
        public override int DrawCircle(double longitude, double latitude, double radius, bool zoom, Color borderLineColor, Color fillColor, int borderLineWidth, string circleName)
        {
            return AddZone(_circles, new Zone { Center = new GpsLocation(latitude, longitude), Radius = radius, Border = borderLineColor, Fill = fillColor, Width = borderLineWidth, Name = circleName }, zoom);
        }

        public override bool ClearCircle(int id)
        {
            return Remove(_circles, id);
        }

        public override void ClearAllCircles()
        {
            RemoveAll(_circles);
        }

        public override int DrawPolygon(ICollection<IGpsLocation> polygon, bool zoom, Color borderLineColor, int borderLineWidth)
        {
            return DrawPolygon(polygon, zoom, borderLineColor, Color.Empty, borderLineWidth, null);
        }

        public override int DrawPolygon(ICollection<IGpsLocation> polygon, bool zoom, Color borderLineColor, Color fillColor, int borderLineWidth)
        {
            return DrawPolygon(polygon, zoom, borderLineColor, fillColor, borderLineWidth, null);
        }

        public override int DrawPolygon(ICollection<IGpsLocation> polygon, bool zoom, Color borderLineColor, Color fillColor, int borderLineWidth, string zoneName)
        {
            return AddZone(_polygons, new Zone { Points = polygon.ToList(), Border = borderLineColor, Fill = fillColor, Width = borderLineWidth, Name = zoneName }, zoom);
        }

        public override bool ClearPolygon(int id)
        {
            return Remove(_polygons, id);
        }

        public override void ClearAllPolygons()
        {
            RemoveAll(_polygons);
        }

        /// <summary>
        /// Drawn as a band of diameter metres along the road line.
        /// </summary>
        public override int DrawRoadPolygon(ICollection<IGpsLocation> roadCoords, bool zoom, Color borderLineColor, Color fillColor, int borderLineWidth, float diameter, string zoneName)
        {
            return AddZone(_roads, new Zone { Points = roadCoords.ToList(), Closed = false, Diameter = diameter, Border = borderLineColor, Fill = fillColor, Width = borderLineWidth, Name = zoneName }, zoom);
        }

        public override bool ClearRoadPolygon(int id)
        {
            return Remove(_roads, id);
        }

        public override void ClearAllRoadPolygons()
        {
            RemoveAll(_roads);
        }

        public override void ZoomToZones(List<int> circles, List<int> rectangles, List<int> polygons)
        {
            List<IGpsLocation> points = new List<IGpsLocation>();
            lock (_sync)
            {
                points.AddRange(circles.Where(_circles.ContainsKey).SelectMany(id => ZonePoints(_circles[id])));
                points.AddRange(rectangles.Where(_rectangles.ContainsKey).SelectMany(id => ZonePoints(_rectangles[id])));
                points.AddRange(polygons.Where(_polygons.ContainsKey).SelectMany(id => ZonePoints(_polygons[id])));
            }
            Control.ZoomTo(points);
        }

        public override void ZoomToAllZones()
        {
            List<int> circles, rectangles, polygons;
            lock (_sync)
            {
                circles = _circles.Keys.ToList();
                rectangles = _rectangles.Keys.ToList();
                polygons = _polygons.Keys.ToList();
            }
            ZoomToZones(circles, rectangles, polygons);
        }

        /// <summary>
        /// Track length in kilometres.
        /// </summary>
        public override double CalcTrackLength(ICollection<IGpsLocation> track)
        {
            IGpsLocation[] points = track.ToArray();
            double length = 0;
            for (int i = 1; i < points.Length; i++)
                length += GpsUtil.Distance(points[i - 1], points[i]);
            return length;
        }

        #endregion

        #region Capture mode

        /// <summary>
        /// Square and circle are drawn by dragging; polygon and road points by clicks, ended by a
        /// double click or Escape (Back removes the last point). None captures nothing.
        /// </summary>
        public override void EnterGeoFencingCaptureMode(GeoFenceZoneType zoneType, Color lineColor, int lineWidth)
        {
            lock (_sync)
            {
                _captureType = zoneType;
                _captureColor = lineColor;
                _captureWidth = lineWidth;
                _capturePoints = new List<IGpsLocation>();
                _captureAnchor = null;
                _captured = null;
            }
            Control.Redraw();
        }

        public override void ExitGeoFencingCaptureMode()
        {
            lock (_sync)
            {
                _captureType = GeoFenceZoneType.None;
                _capturePoints = null;
                _captureAnchor = null;
                _captured = null;
            }
            if (_control != null)
                _control.Redraw();
        }

        internal bool CaptureMouseDown(Point p)
        {
            IGpsLocation at = Control.ToGps(p);
            switch (_captureType)
            {
                case GeoFenceZoneType.Square:
                case GeoFenceZoneType.Circle:
                    _captureAnchor = at;
                    _captured = null;
                    return true;
                case GeoFenceZoneType.Polygon:
                case GeoFenceZoneType.Road:
                    _capturePoints.Add(at);
                    Control.Invalidate();
                    return true;
                default:
                    return false;
            }
        }

        internal bool CaptureMouseMove(Point p)
        {
            if (_captureAnchor == null)
                return _captureType != GeoFenceZoneType.None;
            _captured = DraggedZone(Control.ToGps(p));
            Control.Invalidate();
            return true;
        }

        internal void CaptureMouseUp(Point p)
        {
            if (_captureAnchor == null)
                return;
            IGpsLocation anchor = _captureAnchor, at = Control.ToGps(p);
            _captured = DraggedZone(at);
            _captureAnchor = null;
            Control.Invalidate();
            if (_captureType == GeoFenceZoneType.Circle)
            {
                OnGeoFencingZoneEvent(new GeoFenceZoneSelectedEventArgs(anchor, _captured.Radius));
            }
            else
            {
                OnGeoFencingZoneEvent(new GeoFenceZoneSelectedEventArgs(
                    new GpsLocation(Math.Max(anchor.Lat, at.Lat), Math.Min(anchor.Long, at.Long)),
                    new GpsLocation(Math.Min(anchor.Lat, at.Lat), Math.Max(anchor.Long, at.Long))));
            }
        }

        /// <summary>
        /// Ends a polygon or road; the second press of a double click added its point twice.
        /// </summary>
        internal bool CaptureDoubleClick()
        {
            if (_captureType != GeoFenceZoneType.Polygon && _captureType != GeoFenceZoneType.Road)
                return false;
            int n = _capturePoints.Count;
            if (n > 1 && _capturePoints[n - 1].Lat == _capturePoints[n - 2].Lat && _capturePoints[n - 1].Long == _capturePoints[n - 2].Long)
                _capturePoints.RemoveAt(n - 1);
            FinishPoints();
            return true;
        }

        private void FinishPoints()
        {
            List<IGpsLocation> points = _capturePoints;
            _captured = new Zone { Points = points, Closed = _captureType == GeoFenceZoneType.Polygon, Border = _captureColor, Width = _captureWidth };
            _capturePoints = new List<IGpsLocation>();
            Control.Invalidate();
            OnGeoFencingZoneEvent(new GeoFenceZoneSelectedEventArgs(points, _captureType));
        }

        private Zone DraggedZone(IGpsLocation at)
        {
            IGpsLocation a = _captureAnchor;
            if (_captureType == GeoFenceZoneType.Circle)
                return new Zone { Center = a, Radius = GpsUtil.Distance(a, at), Border = _captureColor, Width = _captureWidth };
            return new Zone
            {
                Points = new List<IGpsLocation> { a, new GpsLocation(a.Lat, at.Long), at, new GpsLocation(at.Lat, a.Long) },
                Border = _captureColor,
                Width = _captureWidth
            };
        }

        #endregion

        #region Pushpins and polylines

        public override int AddPushpin(Pushpin pushpin, bool center)
        {
            int id;
            lock (_sync)
            {
                id = _nextId++;
                _pushpins[id] = pushpin;
            }
            if (center)
                CenterAt(pushpin.Location);
            else
                Control.Redraw();
            return id;
        }

        public override Dictionary<Pushpin, int> AddPushpins(List<Pushpin> pushpins, bool zoom)
        {
            Dictionary<Pushpin, int> ids = new Dictionary<Pushpin, int>();
            foreach (Pushpin pushpin in pushpins)
                ids[pushpin] = AddPushpin(pushpin, false);
            if (zoom)
                Control.ZoomTo(pushpins.Select(p => p.Location).ToList());
            return ids;
        }

        public override bool ClearPushpin(int pushpinId)
        {
            return Remove(_pushpins, pushpinId);
        }

        public override void ClearPushpins()
        {
            RemoveAll(_pushpins);
        }

        public override void ClearPushpins(List<int> pushpinIds)
        {
            foreach (int id in pushpinIds)
                Remove(_pushpins, id);
        }

        public override Point GetPushpinLocation(int pushpinId)
        {
            Pushpin pushpin;
            lock (_sync)
            {
                if (!_pushpins.TryGetValue(pushpinId, out pushpin))
                    return Point.Empty;
            }
            return GpsToPoint(pushpin.Location);
        }

        public override int DrawPolyline(Polyline polyline, bool zoom)
        {
            int id;
            lock (_sync)
            {
                id = _nextId++;
                _polylines[id] = polyline;
            }
            if (zoom)
                Control.ZoomTo(polyline.Points);
            else
                Control.Redraw();
            return id;
        }

        public override bool ClearPolyline(int polylineId)
        {
            return Remove(_polylines, polylineId);
        }

        public override void ClearPolylines()
        {
            RemoveAll(_polylines);
        }

        public override void ZoomToAllPolylines()
        {
            List<IGpsLocation> points;
            lock (_sync)
            {
                points = _polylines.Values.SelectMany(p => p.Points).ToList();
            }
            Control.ZoomTo(points);
        }

        #endregion

        #region View

        public override void ZoomTo(IGpsLocation topLeft, IGpsLocation bottomRight)
        {
            Control.ZoomTo(new List<IGpsLocation> { topLeft, bottomRight });
        }

        public override void CenterAt(IGpsLocation location)
        {
            Control.CenterLat = location.Lat;
            Control.CenterLon = location.Long;
            Control.Redraw();
        }

        /// <summary>
        /// Zoom level z shows 360 / 2^z degrees across 256 pixels.
        /// </summary>
        public override void CenterAt(IGpsLocation location, int zoomLevel)
        {
            Control.Scale = 360.0 / Math.Pow(2, zoomLevel) / 256;
            CenterAt(location);
        }

        public override IGpsLocation GetCenter()
        {
            return new GpsLocation(Control.CenterLat, Control.CenterLon);
        }

        public override int GetZoomLevel()
        {
            return (int)Math.Round(Math.Log(360.0 / (Control.Scale * 256), 2));
        }

        public override Point GpsToPoint(IGpsLocation location)
        {
            return Control.PointToScreen(Point.Round(Control.ToPixel(location.Long, location.Lat)));
        }

        public override IGpsLocation PointToGps(Point point)
        {
            return Control.ToGps(Control.PointToClient(point));
        }

        #endregion

        #region Events from the control

        internal void RaiseClick(MapClickEventArgs e)
        {
            OnClickEvent(e);
        }

        internal void RaiseDoubleClick(MapClickEventArgs e)
        {
            OnDoubleClickEvent(e);
        }

        internal void RaiseKeyDown(KeyEventArgs e)
        {
            if (_captureType == GeoFenceZoneType.Polygon || _captureType == GeoFenceZoneType.Road)
            {
                if (e.KeyCode == Keys.Escape && _capturePoints.Count > 0)
                    FinishPoints();
                else if (e.KeyCode == Keys.Back && _capturePoints.Count > 0)
                    _capturePoints.RemoveAt(_capturePoints.Count - 1);
                Control.Invalidate();
            }
            OnKeyDownEvent(e);
        }

        #endregion

        #region Drawing

        internal void Paint(Graphics g)
        {
            lock (_sync)
            {
                foreach (Zone zone in _rectangles.Values.Concat(_circles.Values).Concat(_polygons.Values).Concat(_roads.Values))
                    PaintZone(g, zone);
                foreach (Polyline polyline in _polylines.Values)
                {
                    foreach (LineSegment segment in polyline.LineSegmentCollection)
                    {
                        using (Pen pen = new Pen(segment.Color.IsEmpty ? Color.Blue : segment.Color, Math.Max(1, segment.Width)))
                            g.DrawLine(pen, Control.ToPixel(segment.LocationFrom.Long, segment.LocationFrom.Lat), Control.ToPixel(segment.LocationTo.Long, segment.LocationTo.Lat));
                    }
                }
                foreach (Pushpin pushpin in _pushpins.Values)
                    PaintPushpin(g, pushpin);
                if (_captured != null)
                    PaintZone(g, _captured);
                if (_capturePoints != null && _capturePoints.Count > 0)
                    PaintZone(g, new Zone { Points = _capturePoints, Closed = false, Border = _captureColor, Width = _captureWidth });
            }
        }

        private void PaintZone(Graphics g, Zone zone)
        {
            PointF[] points = ZonePoints(zone).Select(p => Control.ToPixel(p.Long, p.Lat)).ToArray();
            if (points.Length == 0)
                return;
            using (Pen pen = new Pen(zone.Border.IsEmpty ? Color.Black : zone.Border, Math.Max(1, zone.Width)))
            {
                if (!zone.Closed)
                {
                    if (zone.Diameter > 0 && points.Length > 1)
                    {
                        float band = (float)(zone.Diameter / PanelMapControl.MetresPerDegree / Control.Scale);
                        using (Pen road = new Pen(Color.FromArgb(96, zone.Fill.IsEmpty ? pen.Color : zone.Fill), Math.Max(1, band)))
                            g.DrawLines(road, points);
                    }
                    if (points.Length > 1)
                        g.DrawLines(pen, points);
                    else
                        g.DrawEllipse(pen, points[0].X - 2, points[0].Y - 2, 4, 4);
                }
                else
                {
                    if (!zone.Fill.IsEmpty && points.Length > 2)
                        using (Brush brush = new SolidBrush(Color.FromArgb(96, zone.Fill)))
                            g.FillPolygon(brush, points);
                    if (points.Length > 1)
                        g.DrawPolygon(pen, points);
                }
                if (!string.IsNullOrEmpty(zone.Name))
                    g.DrawString(zone.Name, SystemFonts.DefaultFont, Brushes.Black, points[0]);
            }
        }

        /// <summary>
        /// Outline points of a zone; a circle as 36 points.
        /// </summary>
        private static IEnumerable<IGpsLocation> ZonePoints(Zone zone)
        {
            if (zone.Center == null)
                return zone.Points;
            return GpsUtil.CircleToPolygon(zone.Center, zone.Radius, 2 * Math.PI * zone.Radius / 36);
        }

        private void PaintPushpin(Graphics g, Pushpin pushpin)
        {
            if (pushpin.Symbol == Symbol.None || pushpin.Location == null)
                return;
            PointF p = Control.ToPixel(pushpin.Location.Long, pushpin.Location.Lat);
            float r = pushpin.Size == SymbolSize.Small ? 4 : 6;
            using (Brush brush = new SolidBrush(SymbolColor(pushpin.Symbol)))
            {
                g.FillEllipse(brush, p.X - r, p.Y - r, 2 * r, 2 * r);
                g.DrawEllipse(pushpin.SymbolState == SymbolState.Active ? Pens.White : Pens.Black, p.X - r, p.Y - r, 2 * r, 2 * r);
                double heading = SymbolHeading(pushpin.Symbol);
                if (!double.IsNaN(heading))
                {
                    double a = heading * Math.PI / 180;
                    g.DrawLine(Pens.Black, p, new PointF(p.X + (float)(2 * r * Math.Sin(a)), p.Y - (float)(2 * r * Math.Cos(a))));
                }
            }
            string text = pushpin.BalloonState == BalloonState.Balloon ? pushpin.Title + Environment.NewLine + pushpin.Details
                        : pushpin.BalloonState == BalloonState.Name ? pushpin.Title : null;
            if (!string.IsNullOrEmpty(text))
            {
                SizeF size = g.MeasureString(text, SystemFonts.DefaultFont);
                RectangleF box = new RectangleF(p.X + r, p.Y - r - size.Height, size.Width, size.Height);
                g.FillRectangle(Brushes.LightYellow, box);
                g.DrawRectangle(Pens.Gray, box.X, box.Y, box.Width, box.Height);
                g.DrawString(text, SystemFonts.DefaultFont, Brushes.Black, box.Location);
            }
        }

        private static Color SymbolColor(Symbol symbol)
        {
            switch (symbol)
            {
                case Symbol.RedDot: return Color.Red;
                case Symbol.YellowDot: return Color.Gold;
                case Symbol.BlueDot: return Color.RoyalBlue;
                case Symbol.PurpleDot: return Color.Purple;
                case Symbol.NotWorking: return Color.Gray;
                default: return Color.LimeGreen;
            }
        }

        /// <summary>
        /// Degrees clockwise from north of a directional symbol, NaN for the others.
        /// </summary>
        private static double SymbolHeading(Symbol symbol)
        {
            if (symbol < Symbol.North || symbol > Symbol.NorthWest)
                return double.NaN;
            return ((int)symbol - (int)Symbol.North) * 45.0;
        }

        #endregion

        private int AddZone(Dictionary<int, Zone> zones, Zone zone, bool zoom)
        {
            int id;
            lock (_sync)
            {
                id = _nextId++;
                zones[id] = zone;
            }
            if (zoom)
                Control.ZoomTo(ZonePoints(zone).ToList());
            else
                Control.Redraw();
            return id;
        }

        private bool Remove<T>(Dictionary<int, T> items, int id)
        {
            bool removed;
            lock (_sync)
            {
                removed = items.Remove(id);
            }
            if (_control != null)
                _control.Redraw();
            return removed;
        }

        private void RemoveAll<T>(Dictionary<int, T> items)
        {
            lock (_sync)
            {
                items.Clear();
            }
            if (_control != null)
                _control.Redraw();
        }
    }
}
