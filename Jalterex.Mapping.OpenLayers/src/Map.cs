using System;
using System.Drawing;
using System.Collections.Generic;
using System.Windows.Forms;
using Jalterex.Gps;

namespace Jalterex.Mapping.OpenLayers
{
    /// <summary>
    /// Interactive map control based on the OpenLayers map control.
    /// </summary>
    public abstract class Map : InterMapBase, IMapSettings
    {
        #region Private fields
        /// <summary>
        /// Created lazily by the MapControl getter; null until that getter first runs, which is why
        /// Visible checks it for null.
        /// </summary>
        private MapControl _mapControl;
        private bool _enabled = true;
        /// <summary>
        /// Cached typed view of the same control, filled on first use of InternalMapControl.
        /// </summary>
        private MapControl _olMapControl;
        #endregion

        #region Overridden properties/methods
        /// <summary>
        /// Always true (the map is always available).
        /// </summary>
        public override bool Available => true;

        /// <summary>
        /// True if the map is currently visible/open; otherwise false.
        /// </summary>
        public override bool Visible => _mapControl != null && _mapControl.Visible;

        /// <summary>
        /// True if the map control is currently enabled; otherwise false.
        /// </summary>
        /// <remarks>
        /// Reflects the value from the original call to the Enabled property setter,
        /// unless the map cannot be enabled for operations for some reason.
        /// </remarks>
        public override bool Enabled
        {
            // Reading this forces the control to be created through InternalMapControl, and the
            // result is false while the control reports MapEnabled false, whatever was last set.
            get { return _enabled && InternalMapControl.MapEnabled; }
            set
            {
                // Only the flag is stored; nothing is passed to the control, so the getter still
                // depends on MapEnabled.
                _enabled = value;
            }
        }

        public abstract string MapOptions { get; }
        public abstract string Layer { get; }

        /// <summary>
        /// The map control (actually the OpenLayers MapControl user control).
        /// </summary>
        public override Control MapControl
        {
            get
            {
                // The control and its event wiring are built once; the handlers are attached only
                // here, so a replaced control would not raise map events.
                if (_mapControl == null)
                {
                    _mapControl = new MapControl(this);
                    _mapControl.GeofencingZoneSelected += OnMapControlGeofencingZoneSelected;
                    _mapControl.MapClick += OnMapControlMapClick;
                    _mapControl.MapDoubleClick += OnMapControlMapDoubleClick;
                    _mapControl.OperationProgressEvent += OnMapControlOperationProgressEvent;
                    _mapControl.PopupBalloonShown += OnMapControlPopupBalloonShown;
                    _mapControl.AddToMyLocationPushPinMouseDown +=
                        OnMapControlAddToMyLocationPushPinMouseDownEvent;

                    // Copies the current address setting into the new control, because the
                    // RevGeoOutsideStopsOnMap setter can only reach a control that exists.
                    _mapControl.ShowAddressOnMap = RevGeoOutsideStopsOnMap;

                    // Enabled defaults to true through its field initialiser, so any value set
                    // before the control existed is kept.
                }
                return _mapControl;
            }
        }

        /// <summary>
        /// Not relevant.
        /// </summary>
        public override bool SuppressMapRedrawing { get; set; }

        /// <summary>
        /// True (printing is supported).
        /// </summary>
        public override bool SupportsPrinting => true;

        // empty implementations (not relevant or not applicable for OpenLayers map)

        public override void Close() {}
        public override void Shown() {}

        /// <summary>
        /// Print the current map contents.
        /// </summary>
        /// <param name="title">Not used.</param>
        public override void Print(string title)
        {
            InternalMapControl.Print();
        }

        /// <summary>
        /// Clear everything drawn on the map.
        /// </summary>
        public override void ClearGPSLayer()
        {
            InternalMapControl.ClearAll();
        }

        /// <summary>
        /// Not supported.
        /// </summary>
        public override int DrawRectangle(double ltX, double ltY, double rbX, double rbY,
            bool zoom, Color color, int lineWidth)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Passing a null name gives an unnamed rectangle.
        /// </summary>
        public override int DrawRectangle(double ltX, double ltY, double rbX,
            double rbY, bool zoom, Color color, Color fillColor, int lineWidth)
        {
            return InternalMapControl.AddRectangle(ltX, ltY, rbX, rbY, zoom, color, fillColor, lineWidth, null);
        }

        public override int DrawRectangle(double ltX, double ltY, double rbX,
            double rbY, bool zoom, Color color, Color fillColor, int lineWidth, string rectangleName)
        {
            return InternalMapControl.AddRectangle(ltX, ltY, rbX, rbY, zoom, color, fillColor, lineWidth, rectangleName);

        }

        public override bool ClearRectangle(int id)
        {
            return InternalMapControl.ClearRectangle(id);
        }

        public override void ClearAllRectangles()
        {
            InternalMapControl.ClearAllRectangles();
        }

        /// <summary>
        /// Not supported.
        /// </summary>
        public override int DrawCircle(double longitude, double latitude,
            double radius, bool zoom, Color borderLineColor, int borderLineWidth)
        {
            throw new NotSupportedException();
        }

        public override int DrawCircle(double longitude, double latitude,
            double radius, bool zoom, Color borderLineColor,
            Color fillColor, int borderLineWidth)
        {
            // Argument order differs from this method's parameters: the control takes latitude
            // before longitude.
            return InternalMapControl.AddCircle(latitude, longitude, radius, zoom, borderLineColor, fillColor, borderLineWidth, null);
        }

        public override int DrawCircle(double longitude, double latitude,
            double radius, bool zoom, Color borderLineColor,
            Color fillColor, int borderLineWidth, string circleName)
        {
            // Latitude and longitude are swapped into the control's order, the same as the unnamed
            // overload.
            return InternalMapControl.AddCircle(latitude, longitude, radius, zoom, borderLineColor, fillColor, borderLineWidth, circleName);

        }

        public override bool ClearCircle(int id)
        {
            return InternalMapControl.ClearCircle(id);
        }

        public override void ClearAllCircles()
        {
            InternalMapControl.ClearAllCircles();
        }

        /// <summary>
        /// Not supported.
        /// </summary>
        public override int DrawPolygon(ICollection<IGpsLocation> polygon,
            bool zoom, Color borderLineColor, int borderLineWidth)
        {
            throw new NotSupportedException();
        }

        public override int DrawPolygon(ICollection<IGpsLocation> polygon,
            bool zoom, Color borderLineColor, Color fillColor, int borderLineWidth)
        {
            // Both trailing arguments are null, so the polygon is added without a name.
            return InternalMapControl.AddPolygon(polygon, zoom, borderLineColor, fillColor, borderLineWidth, null, null);
        }

        /// <summary>
        /// Not supported.
        /// </summary>
        public override int DrawPolygon(ICollection<IGpsLocation> polygon,
            bool zoom, Color borderLineColor, Color fillColor, int borderLineWidth, string polygonName)
        {
            throw new NotSupportedException();
        }

        public override bool ClearPolygon(int id)
        {
            return InternalMapControl.ClearPolygon(id);
        }

        public override void ClearAllPolygons()
        {
            InternalMapControl.ClearAllPolygons();
        }

        public override int DrawRoadPolygon(ICollection<IGpsLocation> roadCoords, bool zoom, Color borderLineColor,
            Color fillColor, int borderLineWidth, float diameter, string zoneName)
        {
            return InternalMapControl.AddRoadPolygon(roadCoords, zoom, borderLineColor,
                fillColor, borderLineWidth, diameter, zoneName);
        }

        public override bool ClearRoadPolygon(int id)
        {
            return InternalMapControl.ClearRoadPolygon(id);
        }

        public override void ClearAllRoadPolygons()
        {
            InternalMapControl.ClearAllRoadPolygons();
        }

        /// <summary>
        /// Not supported, always returns -1.
        /// </summary>
        public override double CalcTrackLength(ICollection<IGpsLocation> track)
        {
            return -1;
        }

        /// <summary>
        /// Enter capture mode for drawing geofencing zones (circles or polygons).
        /// </summary>
        public override void EnterGeoFencingCaptureMode(GeoFenceZoneType zoneType, Color lineColor, int lineWidth)
        {
            InternalMapControl.EnterGeofenceCaptureMode(zoneType, lineColor, lineWidth);
        }

        /// <summary>
        /// Exit capture mode for drawing geofencing zones (circles or polygons).
        /// </summary>
        public override void ExitGeoFencingCaptureMode()
        {
            InternalMapControl.ExitGeofenceCaptureMode();
        }

        /// <summary>
        /// Add (visibly) a pushpin to the map.
        /// </summary>
        public override int AddPushpin(Pushpin pushpin, bool center)
        {
            return InternalMapControl.AddPushpin(pushpin, center, optimizedMapCentering, optimizedMapCenteringMargin);
        }

        public override Dictionary<Pushpin, int> AddPushpins(List<Pushpin> pushpins, bool zoom)
        {
            // Sized to the input count; a pushpin appearing twice in the list makes Add throw
            // ArgumentException after that pushpin has already been drawn.
            Dictionary<Pushpin, int> pushpinVSid = new Dictionary<Pushpin, int>(pushpins.Count);

            // Turned on only for this batch and reset below, so later single AddPushpin calls are
            // not affected.
            if (ShowInfoForAllStops)
            {
                InternalMapControl.ShowInfoForAllStops = true;
            }

            foreach (var pushpin in pushpins)
            {
                // Progress runs 0 to just under 100 percent, e.g. 3 pins report 0, 33, 66. IndexOf
                // scans the list each time, so this is quadratic in the count, and a repeated
                // pushpin reports its first index.
                OnOperationProgressEvent((int)(100 * pushpins.IndexOf(pushpin) / (float)pushpins.Count));
                // Centering is suppressed per pin; the whole batch is fitted once below when zoom
                // is requested.
                pushpinVSid.Add(pushpin, InternalMapControl.AddPushpin(pushpin, false, optimizedMapCentering, optimizedMapCenteringMargin));
            }

            // Checks the control's state instead of ShowInfoForAllStops, so the flag is cleared
            // however it was set.
            if (InternalMapControl.ShowInfoForAllStops)
            {
                InternalMapControl.ShowInfoForAllStops = false;
            }

            if (zoom)
            {
                InternalMapControl.ShowAllPushpins();
            }

            // Resets progress to zero to mark the batch as finished.
            OnOperationProgressEvent(0);

            return pushpinVSid;
        }
        /// <summary>
        /// Clear (remove) a pushpin from the map, based on its identifier.
        /// </summary>
        public override bool ClearPushpin(int pushpinId)
        {
            return InternalMapControl.ClearPushpin(pushpinId);
        }

        /// <summary>
        /// Clear (remove) all pushpins from the map.
        /// </summary>
        public override void ClearPushpins()
        {
            InternalMapControl.ClearAllPushpins();
        }

        public override void ClearPushpins(List<int> pushpinIds)
        {
            // Each id is removed separately; the bool results are ignored, so ids that are not
            // present are skipped silently.
            foreach (var id in pushpinIds)
            {
                InternalMapControl.ClearPushpin(id);
            }
        }

        /// <summary>
        /// Return the map control (pixel) location of a pushpin.
        /// </summary>
        public override Point GetPushpinLocation(int pushpinId)
        {
            return InternalMapControl.GetPushpinLocation(pushpinId);
        }

        /// <summary>
        /// Convert a map control (pixel) point to GPS coordinates.
        /// </summary>
        public override IGpsLocation PointToGps(Point point)
        {
            return InternalMapControl.PointToGps(point);
        }

        /// <summary>
        /// Convert GPS coordinates to a map control (pixel) point.
        /// </summary>
        public override Point GpsToPoint(IGpsLocation location)
        {
            return InternalMapControl.GpsToPoint(location);
        }

        /// <summary>
        /// Add a polyline to the map.
        /// </summary>
        public override int DrawPolyline(Polyline polyline, bool zoom)
        {
            return InternalMapControl.AddPolyline(polyline, zoom);
        }

        /// <summary>
        /// Clear individual polyline (if it exists).
        /// </summary>
        public override bool ClearPolyline(int polylineId)
        {
            return InternalMapControl.ClearPolyline(polylineId);
        }

        /// <summary>
        /// Clear (remove) all polylines from the map.
        /// </summary>
        public override void ClearPolylines()
        {
            InternalMapControl.ClearPolylines();
        }

        public override void ZoomToAllPolylines()
        {}
        #endregion

        /// <summary>
        /// Creates the control through the MapControl getter if needed, so every call below is
        /// valid before the control has been shown. The as-cast yields null if the getter returns
        /// another control type.
        /// </summary>
        private MapControl InternalMapControl => _olMapControl ?? (_olMapControl = MapControl as MapControl);

        #region .Net map callback handling methods

        /// <summary>
        /// These handlers forward control events to the base class so subscribers of this map
        /// receive them.
        /// </summary>
        private void OnMapControlOperationProgressEvent(object sender, OperationProgressEventArgs e)
        {
            OnOperationProgressEvent(e);
        }
        private void OnMapControlAddToMyLocationPushPinMouseDownEvent(object sender, AddPushpinToMyLocationEventArgs e)
        {
            OnAddToMyLocationPushPinMouseDownEvent(e);
        }
        private void OnMapControlPopupBalloonShown(object sender, PopupBalloonShownEventArgs e)
        {
            OnBalloonShownEvent(e);
        }
        private void OnMapControlMapClick(object sender, MapClickEventArgs e)
        {
            OnClickEvent(e);
        }
        private void OnMapControlMapDoubleClick(object sender, MapClickEventArgs e)
        {
            OnDoubleClickEvent(e);
        }
        private void OnMapControlGeofencingZoneSelected(object sender, GeoFenceZoneSelectedEventArgs e)
        {
            OnGeoFencingZoneEvent(e);
        }

        #endregion

        public override void CenterAt(IGpsLocation location)
        {
            InternalMapControl.CenterAt(location);
        }

        public override void ZoomTo(IGpsLocation topLeft, IGpsLocation bottomRight)
        {
            InternalMapControl.ZoomTo(topLeft, bottomRight);
        }

        public override void CenterAt(IGpsLocation location, int zoomLevel)
        {
            InternalMapControl.CenterAt(location, zoomLevel);
        }

        public override IGpsLocation GetCenter()
        {
            return InternalMapControl.GetCenter();
        }

        public override int GetZoomLevel()
        {
            return InternalMapControl.GetZoomLevel();
        }

        public override void AppendBalloonText(string id, string text)
        {
            InternalMapControl.AppendBalloonText(id, text);
        }

        /// <summary>
        /// Stored in the base and mirrored into the control; the getter reads only the base value.
        /// </summary>
        public override bool RevGeoOutsideStopsOnMap
        {
            get { return base.RevGeoOutsideStopsOnMap; }
            set
            {
                // Base is set first; the next line then creates the control if it does not exist
                // yet.
                base.RevGeoOutsideStopsOnMap = value;

                // set the page variable too
                InternalMapControl.ShowAddressOnMap = value;
            }
        }

        public override void Reload()
        {
            InternalMapControl.Reload();
        }

        public override void SetGoogleTrafficLayer(bool enable)
        {
            // not applicable
        }
    }
}
