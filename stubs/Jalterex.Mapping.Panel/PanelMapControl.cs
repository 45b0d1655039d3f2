// Stand-in map renderer: draws pushpins, polylines and zones on a plain control (no map tiles).
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using System.Windows.Forms;
using Jalterex.Gps;

namespace Jalterex.Mapping.Panel
{
    /// <summary>
    /// Shows a view of the earth around Center, Scale degrees of latitude per pixel, with
    /// longitudes narrowed by the cosine of the center latitude. Dragging pans, the wheel zooms;
    /// in capture mode the mouse draws a zone instead.
    /// </summary>
    public class PanelMapControl : Control
    {
        /// <summary>
        /// Metres in one degree of latitude.
        /// </summary>
        internal const double MetresPerDegree = 111320.0;

        private readonly PanelMap _map;
        private Point _dragStart;
        private bool _dragging;

        internal PanelMapControl(PanelMap map)
        {
            _map = map;
            DoubleBuffered = true;
            BackColor = Color.FromArgb(230, 238, 244);
            Size = new Size(640, 480);
            CenterLon = 0;
            CenterLat = 0;
            Scale = 180.0 / 480;
        }

        internal double CenterLon { get; set; }
        internal double CenterLat { get; set; }
        internal new double Scale { get; set; }

        internal PointF ToPixel(double lon, double lat)
        {
            double cos = Math.Cos(CenterLat * Math.PI / 180);
            return new PointF((float)(Width / 2.0 + (lon - CenterLon) * cos / Scale),
                              (float)(Height / 2.0 - (lat - CenterLat) / Scale));
        }

        internal IGpsLocation ToGps(Point p)
        {
            double cos = Math.Cos(CenterLat * Math.PI / 180);
            return new GpsLocation(CenterLat - (p.Y - Height / 2.0) * Scale,
                                   CenterLon + (p.X - Width / 2.0) * Scale / cos);
        }

        /// <summary>
        /// Centers on the box around the locations and scales it to fit the control.
        /// </summary>
        internal void ZoomTo(ICollection<IGpsLocation> locations)
        {
            if (locations.Count == 0)
                return;
            double minLat = locations.Min(l => l.Lat), maxLat = locations.Max(l => l.Lat);
            double minLon = locations.Min(l => l.Long), maxLon = locations.Max(l => l.Long);
            CenterLat = (minLat + maxLat) / 2;
            CenterLon = (minLon + maxLon) / 2;
            double cos = Math.Cos(CenterLat * Math.PI / 180);
            double scale = Math.Max((maxLat - minLat) / Math.Max(1, Height - 20), (maxLon - minLon) * cos / Math.Max(1, Width - 20));
            if (scale > 0)
                Scale = scale;
            Redraw();
        }

        internal void Redraw()
        {
            if (IsHandleCreated && InvokeRequired)
                BeginInvoke((MethodInvoker)Invalidate);
            else
                Invalidate();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            e.Graphics.SmoothingMode = SmoothingMode.AntiAlias;
            _map.Paint(e.Graphics);
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            Focus();
            if (!_map.CaptureMouseDown(e.Location))
            {
                _dragStart = e.Location;
                _dragging = e.Button == MouseButtons.Left;
            }
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            if (_map.CaptureMouseMove(e.Location))
                return;
            if (_dragging)
            {
                IGpsLocation from = ToGps(_dragStart), to = ToGps(e.Location);
                CenterLon -= to.Long - from.Long;
                CenterLat -= to.Lat - from.Lat;
                _dragStart = e.Location;
                Invalidate();
            }
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            _dragging = false;
            _map.CaptureMouseUp(e.Location);
        }

        protected override void OnMouseClick(MouseEventArgs e)
        {
            base.OnMouseClick(e);
            IGpsLocation at = ToGps(e.Location);
            _map.RaiseClick(new MapClickEventArgs(at.Long, at.Lat, e, ModifierKeys == Keys.Shift, ModifierKeys == Keys.Control));
        }

        protected override void OnMouseDoubleClick(MouseEventArgs e)
        {
            base.OnMouseDoubleClick(e);
            if (_map.CaptureDoubleClick())
                return;
            IGpsLocation at = ToGps(e.Location);
            _map.RaiseDoubleClick(new MapClickEventArgs(at.Long, at.Lat, e, ModifierKeys == Keys.Shift, ModifierKeys == Keys.Control));
        }

        protected override void OnMouseWheel(MouseEventArgs e)
        {
            base.OnMouseWheel(e);
            Scale = e.Delta > 0 ? Scale / 2 : Scale * 2;
            Invalidate();
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            base.OnKeyDown(e);
            _map.RaiseKeyDown(e);
        }
    }
}
