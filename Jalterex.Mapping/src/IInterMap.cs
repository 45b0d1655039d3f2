using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Jalterex.Gps;
using Jalterex.Mapping.Shapes;

namespace Jalterex.Mapping
{
    /// <summary>
    /// Defines methods available for specific map.
    /// </summary>
    public interface IInterMap
    {
        /// <summary>
        /// Gets map's unique ID.
        /// </summary>
        string ID { get; }

        /// <summary>
        /// Gets map's name.
        /// </summary>
        string Name
        {
            get;
        }

        /// <summary>
        /// Gets map availability (if it's ready for use).
        /// </summary>
        bool Available
        {
            get;
        }

        /// <summary>
        /// Gets or sets value indicating whether map is enabled.
        /// </summary>
        bool Enabled
        {
            get;
            set;
        }

        ///<summary>
        /// Gets the MapControl where loaded map is hosted.
        ///</summary>
        Control MapControl
        {
            get;
        }
        /// <summary>
        /// Gets the Icon of this map.
        /// </summary>
        Icon MapIcon
        {
            get;
        }

        /// <summary>
        /// Gets map printing support state.
        /// </summary>
        bool SupportsPrinting
        {
            get;
        }

        /// <summary>
        /// Gets or sets map tile redreawing mode.
        /// </summary>
        bool SuppressMapRedrawing
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets map's optimized map centering bool.
        /// </summary>
        bool OptimizedMapCentering
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets map's optimized map centering margin.
        /// </summary>
        int OptimizedMapCenteringMargin
        {
            get;
            set;
        }

        /// <summary>
        /// True if current map is visible (it's plugin is loaded)
        /// </summary>
        bool Visible { get; }

        /// <summary>
        /// True if current map supports capture mode.
        /// </summary>
        bool SupportsCaptureMode { get; }

        /// <summary>
        /// Gets value indicating whether map is able to optimaze route.
        /// </summary>
        bool CanOptimazeRoute { get; }

        /// <summary>
        /// Gets or sets a value indicating whether map should show info for all stops when calculating route.
        /// </summary>
        bool ShowInfoForAllStops { get; set; }

        /// <summary>
        /// Shows address on map, when user searches for address.
        /// </summary>
        bool ShowAddressOnMap { get; set; }

        /// <summary>
        /// Gets or sets a value that indicates, whether reverse geocoding should be performed on stops, 
        /// that are not shown on map.
        /// </summary>
        bool RevGeoOutsideStopsOnMap { get; set; }

        /// <summary>
        /// Initializes map.
        /// </summary>
        /// <param name="parameter">Plugin parameter in XML format.</param>
        void Initialize(object parameter);

        /// <summary>
        /// Closes map.
        /// </summary>
        void Close();

        /// <summary>
        /// Maps form is shown, execute additional actions.
        /// </summary>
        void Shown();

        /// <summary>
        /// Prints map.
        /// </summary>
        /// <param name="title">Map printing title.</param>
        void Print(string title);

        /// <summary>
        /// Clears GPS layer.
        /// </summary>
        void ClearGPSLayer();

        /// <summary>
        /// The returned id is what ClearRectangle takes. The later overloads add a fill color and
        /// then a name.
        /// </summary>
        int DrawRectangle(
            double lt_x,
            double lt_y,
            double rb_x,
            double rb_y,
            bool zoom,
            Color color,
            int lineWidth);

        int DrawRectangle(double lt_x,
            double lt_y,
            double rb_x,
            double rb_y,
            bool zoom,
            Color color,
            Color fillColor,
            int lineWidth);


        int DrawRectangle(
            double lt_x, 
            double lt_y, 
            double rb_x, 
            double rb_y,
            bool zoom,
            Color color,
            Color fillColor,
            int lineWidth,
            string rectangleName);

        /// <summary>
        /// Draws a rectangle on the map.
        /// </summary>
        /// <param name="rectangle">The rectangle that will be drawn.</param>
        /// <param name="showZoneName">Whether the zone name is shown.</param>
        int DrawRectangle(Jalterex.Mapping.Shapes.Rectangle rectangle, bool showZoneName);

        /// <summary>
        /// Takes an id returned by one of the DrawRectangle overloads.
        /// </summary>
        bool ClearRectangle(int id);

        void ClearAllRectangles();

        /// <summary>
        /// The center is passed longitude first, then latitude. The returned id is what ClearCircle
        /// takes.
        /// </summary>
        int DrawCircle(
            double longitude,
            double latitude,
            double radius,
            bool zoom,
            Color borderLineColor,
            int borderLineWidth);

        int DrawCircle(double longitude,
            double latitude,
            double radius,
            bool zoom,
            Color borderLineColor,
            Color fillColor,
            int borderLineWidth);

        int DrawCircle(double longitude, 
            double latitude,
            double radius, 
            bool zoom, 
            Color borderLineColor,
            Color fillColor,
            int borderLineWidth,
            string circleName);

        /// <summary>
        /// Draws circle on the map.
        /// </summary>
        /// <param name="circle">The circle that will be drawn.</param>
        /// <param name="showZoneName">Whether the zone name is shown.</param>
        int DrawCircle(Jalterex.Mapping.Shapes.Circle circle, bool showZoneName);

        bool ClearCircle(int id);
        void ClearAllCircles();

        int DrawPolygon(ICollection<IGpsLocation> polygon,
            bool zoom,
            Color borderLineColor,
            int borderLineWidth);

        int DrawPolygon(ICollection<IGpsLocation> polygon,
            bool zoom,
            Color borderLineColor,
            Color fillColor,
            int borderLineWidth);

        int DrawPolygon(ICollection<IGpsLocation> polygon,
            bool zoom,
            Color borderLineColor,
            Color fillColor,
            int borderLineWidth,
            string polygonName);
        
        /// <summary>
        /// Draws polygon on map.
        /// </summary>
        /// <param name="polygon">The polygon that will be drawn.</param>
        /// <param name="showZoneName">Whether the zone name is shown.</param>
        int DrawPolygon(Jalterex.Mapping.Shapes.Polygon polygon, bool showZoneName);

        bool ClearPolygon(int id);
        void ClearAllPolygons();

        /// <summary>
        /// Unlike the other draw methods, the road band width comes as a float diameter. The
        /// returned id is what ClearRoadPolygon takes.
        /// </summary>
        int DrawRoadPolygon(
            ICollection<IGpsLocation> roadCoords,
            bool zoom,
            Color borderLineColor,
            Color fillColor,
            int borderLineWidth,
            float diameter,
            string zoneName);
    
        int DrawRoad(Jalterex.Mapping.Shapes.Road road, bool showZoneName);

        bool ClearRoadPolygon(int id);

        void ClearAllRoadPolygons();

        /// <summary>
        /// Results are keyed by shape, so a shape equal to one already passed can't get its own
        /// entry.
        /// </summary>
        IDictionary<Jalterex.Mapping.Shapes.Shape, int> DrawShapes(
            ICollection<Jalterex.Mapping.Shapes.Shape> shapes, 
            bool showZoneNames);

        /// <summary>
        /// Takes ids from the circle, rectangle and polygon draw methods. There is no list for
        /// roads or polylines.
        /// </summary>
        void ZoomToZones(
            List<int> circles,
            List<int> rectangles,
            List<int> polygons);

        void ZoomToAllZones();

        double CalcTrackLength(ICollection<IGpsLocation> track);

        /// <summary>
        /// Support can change while the map is open, as SupportsCaptureModeChanged shows, so read
        /// SupportsCaptureMode just before entering.
        /// </summary>
        void EnterGeoFencingCaptureMode(
            GeoFenceZoneType zoneType,
            Color lineColor,
            int lineWidth);

        void ExitGeoFencingCaptureMode();
        
        int AddPushpin(Pushpin pushpin, bool center);
        /// <summary>
        /// Pushpin doesn't override Equals or GetHashCode, so the result is keyed by instance.
        /// Passing the same instance twice can't give two entries.
        /// </summary>
        Dictionary<Pushpin, int> AddPushpins(
            List<Pushpin> pushpins, bool zoom);
        bool ClearPushpin(int pushpinId);
        void ClearPushpins();
        void ClearPushpins(List<int> pushpinIds);
        /// <summary>
        /// Returns an integer Point, as GpsToPoint does, not a GPS location.
        /// </summary>
        Point GetPushpinLocation(int pushpinId);

        /// <summary>
        /// Two overloads share this name. This one takes the track Polyline of this namespace, and
        /// the next takes a Shapes.Polyline zone.
        /// </summary>
        int DrawPolyline(Polyline polyline, bool zoom);
        int DrawPolyline(Jalterex.Mapping.Shapes.Polyline polyline, bool showZoneName);

        bool ClearPolyline(int polylineId);
        void ClearPolylines();

        void ZoomTo(IGpsLocation topLeft, IGpsLocation bottomRight);

        void CenterAt(IGpsLocation gpsLocation);
        void CenterAt(IGpsLocation gpsLocation, int zoomLevel);
        IGpsLocation GetCenter();
        int GetZoomLevel();

        int DrawDestinationRoute(
            IEnumerable<IGpsLocation> locations,
            int lineWidth,
            Color lineColor,
            double opacityValue,
            bool zoom);

        void ClearDestinationRoute(int destinationRouteId);

        void ClearAllDestinationRoutes();

        /// <summary>
        /// The id here is a string, unlike the int ids that the draw and add methods return.
        /// </summary>
        void AppendBalloonText(string id, string text);

        /// <summary>
        /// CanOptimazeRoute reports whether this map can do this.
        /// </summary>
        int[] OptimazeRoute(IGpsLocation[] locations);

        event EventHandler<GeoFenceZoneSelectedEventArgs> GeoFencingZoneEvent;

        event EventHandler<GeoFenceZoneDirectCreateEventArgs> GeoFencingZoneDirectCreateEvent;

        event EventHandler<LocationEventArgs> AddressAddedOnMap;

        event OperationProgressHandler OperationProgressEvent;

        event MapClickEventHandler DoubleClickEvent;

        event MapClickEventHandler ClickEvent;

        event EventHandler<MapContextMenuItemClickEventArgs> MapContextMenuItemClickEvent;

        event EventHandler<PopupBalloonShownEventArgs> BalloonShownEvent;

        event EventHandler<AddPushpinToMyLocationEventArgs> AddToMyLocationPushPinMouseDownEvent;

        event KeyEventHandler KeyDownEvent;

        event EventHandler<EventArgs> SupportsCaptureModeChanged;

        /// <summary>
        /// Point holds integers, so converting a location to a point and back can shift it by up to
        /// a pixel.
        /// </summary>
        Point GpsToPoint(IGpsLocation location);

        IGpsLocation PointToGps(Point point);

        void Reload();

        void SetGoogleTrafficLayer(bool enable);

        void RevGeoSourceChanged();

        void ZoomToAllPolylines();
    }
}
