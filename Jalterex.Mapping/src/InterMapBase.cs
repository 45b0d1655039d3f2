using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Design;
using System.Linq;
using System.Windows.Forms;

using Jalterex.Gps;
using Jalterex.Mapping.Shapes;

namespace Jalterex.Mapping
{
    /// <summary>
    /// This is the minimum functionality a plugin must implement.
    /// </summary>
    public abstract class InterMapBase : IInterMap
    {
        /// <summary>
        /// These fields are protected so plugins can set them without the public properties. The
        /// base class itself only stores them.
        /// </summary>
        protected bool optimizedMapCentering;
        protected int optimizedMapCenteringMargin;

        protected Color geofencingNewLineColor;
        protected Color geofencingLineColor;
        protected int geofencingLineWidth;

        /// <summary>
        /// Backs ShowInfoForAllStops and has no other logic here.
        /// </summary>
        protected bool _showInfoForAllStops;

        #region Properties

        public bool OptimizedMapCentering
        {
            get
            {
                return optimizedMapCentering;
            }
            set
            {
                optimizedMapCentering = value;
            }
        }

        public bool ShowInfoForAllStops
        {
            get
            {
                return _showInfoForAllStops;
            }
            set
            {
                _showInfoForAllStops = value;
            }
        }

        public virtual bool ShowAddressOnMap
        {
            get;
            set;
        }

        public virtual bool RevGeoOutsideStopsOnMap
        {
            get;
            set;
        }

        public int OptimizedMapCenteringMargin
        {
            get
            {
                return optimizedMapCenteringMargin;
            }
            set
            {
                optimizedMapCenteringMargin = value;
            }
        }

        public abstract Control MapControl
        {
            get;
        }

        public abstract Icon MapIcon
        {
            get;
        }

        public abstract bool Available
        {
            get;
        }

        public abstract bool Enabled
        {
            get;
            set;
        }

        public abstract bool Visible
        {
            get;
        }

        public abstract bool SupportsPrinting
        {
            get;
        }

        public abstract bool SuppressMapRedrawing
        {
            get;
            set;
        }

        /// <summary>
        /// True by default. A plugin whose support changes should raise SupportsCaptureModeChanged.
        /// </summary>
        public virtual bool SupportsCaptureMode
        {
            get
            {
                return true;
            }
        }

        /// <summary>
        /// False by default, to match OptimazeRoute returning null. A plugin that overrides one
        /// should override the other.
        /// </summary>
        public virtual bool CanOptimazeRoute
        {
            get
            {
                return false;
            }
        }
        #endregion

        #region Eventhandlers
        private event EventHandler<GeoFenceZoneSelectedEventArgs> _geoFencingZoneEvent;
        private event OperationProgressHandler _operationProgressEvent;
        private event MapClickEventHandler _doubleClickEvent;
        private event MapClickEventHandler _clickEvent;
        private event EventHandler<MapContextMenuItemClickEventArgs> _contextMenuItemClickEvent;
        private event EventHandler<GeoFenceZoneDirectCreateEventArgs> _geoFencingZoneDirectCreateEvent;
        private event EventHandler<LocationEventArgs> _addressAddedOnMap;
        private event EventHandler<PopupBalloonShownEventArgs> _balloonShownEvent;
        private event EventHandler<AddPushpinToMyLocationEventArgs> _addToMyLocationPushPinMouseDownEvent;
        private event KeyEventHandler _keyDownEvent;
        #endregion

        /// <summary>
        /// Occurs when the user selects a geo-fencing zone on the map.
        /// Plugin calls this event when a zone is selected in the plugin.
        /// </summary>
        public virtual event EventHandler<GeoFenceZoneSelectedEventArgs> GeoFencingZoneEvent
        {
            // These accessors are virtual. An override that doesn't call base leaves the private
            // field empty, so the On* methods raise nothing and the *HandlerAssigned properties
            // report false.
            add
            {
                _geoFencingZoneEvent += value;
            }
            remove
            {
                _geoFencingZoneEvent -= value;
            }
        }


        /// <summary>
        /// Occurs when the user creates a geo-fencing zone directly on the map.
        /// Plugin calls this event when geo-fencing zone creation is finished on the plugin.
        /// </summary>
        public virtual event EventHandler<GeoFenceZoneDirectCreateEventArgs> GeoFencingZoneDirectCreateEvent
        {
            add
            {
                _geoFencingZoneDirectCreateEvent += value;
            }
            remove
            {
                _geoFencingZoneDirectCreateEvent -= value;
            }
        }

        /// <summary>
        /// Occurs when an address has been added on the map.
        /// Plugin calls this event when an address has been added on map.
        /// </summary>
        public virtual event EventHandler<LocationEventArgs> AddressAddedOnMap
        {
            add
            {
                _addressAddedOnMap += value;
            }
            remove
            {
                _addressAddedOnMap -= value;
            }
        }

        /// <summary>
        /// Occurs when the mouse button goes down on an add to my location pushpin.
        /// </summary>
        public virtual event EventHandler<AddPushpinToMyLocationEventArgs> AddToMyLocationPushPinMouseDownEvent
        {
            add
            {
                _addToMyLocationPushPinMouseDownEvent += value;
            }
            remove
            {
                _addToMyLocationPushPinMouseDownEvent -= value;
            }
        }

        /// <summary>
        /// Occurs when a popup balloon of a pushpin is shown.
        /// </summary>
        public virtual event EventHandler<PopupBalloonShownEventArgs> BalloonShownEvent
        {
            add
            {
                _balloonShownEvent += value;
            }
            remove
            {
                _balloonShownEvent -= value;
            }
        }

        /// <summary>
        /// Occurs when a key down event occurs on the map.
        /// </summary>
        public virtual event KeyEventHandler KeyDownEvent
        {
            add
            {
                _keyDownEvent += value;
            }
            remove
            {
                _keyDownEvent -= value;
            }
        }

        /// <summary>
        /// Occurs when the plugin needs to report progress on some operation.
        /// </summary>
        public virtual event OperationProgressHandler OperationProgressEvent
        {
            add
            {
                _operationProgressEvent += value;
            }
            remove
            {
                _operationProgressEvent -= value;
            }
        }

        /// <summary>
        /// Occurs when the user double clicks on the map.
        /// </summary>
        public virtual event MapClickEventHandler DoubleClickEvent
        {
            add
            {
                _doubleClickEvent += value;
            }
            remove
            {
                _doubleClickEvent -= value;
            }
        }

        /// <summary>
        /// Occurs when the user clicks on the map.
        /// </summary>
        public virtual event MapClickEventHandler ClickEvent
        {
            add
            {
                _clickEvent += value;
            }
            remove
            {
                _clickEvent -= value;
            }
        }

        /// <summary>
        /// Occurs when an item of the map context menu has been clicked.
        /// </summary>
        public virtual event EventHandler<MapContextMenuItemClickEventArgs> MapContextMenuItemClickEvent
        {
            add
            {
                _contextMenuItemClickEvent += value;
            }
            remove
            {
                _contextMenuItemClickEvent -= value;
            }
        }



        #region Eventhandler Calls

        /// <summary>
        /// This method calls the GeoFencingZoneEvent if an event is non-null when the plugin has selected a GeoFencingZone.
        /// </summary>
        /// <param name="e"></param>
        protected virtual void OnGeoFencingZoneEvent(GeoFenceZoneSelectedEventArgs e)
        {
            if (_geoFencingZoneEvent != null)
            {
                _geoFencingZoneEvent(this, e);
            }
        }

        /// <summary>
        /// This method calls the GeoFencingZoneDirectCreateEvent if an event is non-null when a geo-fencing zone has been created directly on the map.
        /// </summary>
        /// <param name="e"></param>
        protected virtual void OnGeoFencingZoneDirectCreateEvent(GeoFenceZoneDirectCreateEventArgs e)
        {
            if (_geoFencingZoneDirectCreateEvent != null)
            {
                _geoFencingZoneDirectCreateEvent(this, e);
            }
        }

        /// <summary>
        /// This method calls the AddressAddedOnMap if an event is non-null when the plugin has added an address on map.
        /// </summary>
        /// <param name="e"></param>
        protected virtual void OnAddressAddedOnMap(LocationEventArgs e)
        {
            if (_addressAddedOnMap != null)
            {
                _addressAddedOnMap(this, e);
            }
        }

        /// <summary>
        /// This method calls the AddToMyLocationPushPinMouseDownEvent if an event is non-null when the mouse
        /// button went down on an add to my location pushpin.
        /// </summary>
        /// <param name="e"></param>
        protected virtual void OnAddToMyLocationPushPinMouseDownEvent(AddPushpinToMyLocationEventArgs e)
        {
            if (_addToMyLocationPushPinMouseDownEvent != null)
            {
                _addToMyLocationPushPinMouseDownEvent(this, e);
            }
        }

        /// <summary>
        /// This method calls the BalloonShownEvent if an event is non-null when a popup balloon for a pushpin has been shown by the plugin.
        /// </summary>
        /// <param name="e"></param>
        protected virtual void OnBalloonShownEvent(PopupBalloonShownEventArgs e)
        {
            if (_balloonShownEvent != null)
            {
                _balloonShownEvent(this, e);
            }
        }

        /// <summary>
        /// This method calls the OperationProgressEvent if an event is non-null when an operation progress event has occurred.
        /// </summary>
        /// <param name="e"></param>
        protected virtual void OnOperationProgressEvent(OperationProgressEventArgs e)
        {
            if (_operationProgressEvent != null)
            {
                _operationProgressEvent(this, e);
            }
        }

        /// <summary>
        /// This method calls the DoubleClickEvent if an event is non-null when a mouse double click event has occurred.
        /// </summary>
        /// <param name="e"></param>
        protected virtual void OnDoubleClickEvent(MapClickEventArgs e)
        {
            if (_doubleClickEvent != null)
            {
                _doubleClickEvent(this, e);
            }
        }

        /// <summary>
        /// This method calls the ContextMenuItemClickEvent if an event is non-null when a context menu item has been clicked.
        /// </summary>
        /// <param name="e"></param>
        protected virtual void OnContextMenuItemClickEvent(MapContextMenuItemClickEventArgs e)
        {
            if (_contextMenuItemClickEvent != null)
            {
                _contextMenuItemClickEvent(this, e);
            }
        }

        /// <summary>
        /// This method calls the ClickEvent if an event is non-null when a mouse click event has occurred.
        /// </summary>
        /// <param name="e"></param>
        protected virtual void OnClickEvent(MapClickEventArgs e)
        {
            if (_clickEvent != null)
            {
                _clickEvent(this, e);
            }
        }

        /// <summary>
        /// Reports operation progress without a message.
        /// </summary>
        /// <param name="percentDone">Percentage done.</param>
        protected virtual void OnOperationProgressEvent(int percentDone)
        {
            // A progress report without a message sends string.Empty, never null.
            OnOperationProgressEvent(new OperationProgressEventArgs(percentDone, string.Empty));
        }

        /// <summary>
        /// Reports operation progress with a message.
        /// </summary>
        /// <param name="percentDone">Percentage done.</param>
        /// <param name="message">Progress message.</param>
        protected virtual void OnOperationProgressEvent(int percentDone, string message)
        {
            OnOperationProgressEvent(new OperationProgressEventArgs(percentDone, message));
        }

        #endregion

        /// <summary>
        /// Occurs when the capture mode support of the map control has changed.
        /// </summary>
        public event EventHandler<EventArgs> SupportsCaptureModeChanged;

        /// <summary>
        /// This method calls the SupportsCaptureModeChanged if an event is non-null when the capture mode support of the map control has changed.
        /// </summary>
        /// <param name="e"></param>
        protected virtual void OnSupportsCaptureModeChanged(EventArgs e)
        {
            // The handler is copied to a local so that an unsubscribe between the null check and
            // the call cannot leave a null delegate to invoke.
            var handler = SupportsCaptureModeChanged;
            if (handler != null)
            {
                handler(this, e);
            }
        }

        /// <summary>
        /// This method calls the KeyDownEvent if an event is non-null when a key down event has occurred.
        /// </summary>
        /// <param name="e">Key down event data.</param>
        protected virtual void OnKeyDownEvent(KeyEventArgs e)
        {
            if (_keyDownEvent != null)
            {
                _keyDownEvent(this, e);
            }
        }

        /// <summary>
        /// True only if a handler was added through the base KeyDownEvent accessor.
        /// </summary>
        public bool KeyDownHandlerAssigned
        {
            get
            {
                return _keyDownEvent != null;
            }
        }

        public bool ClickHandlerAssigned
        {
            get
            {
                return _clickEvent != null;
            }
        }

        public bool DoubleClickHandlerAssigned
        {
            get
            {
                return _doubleClickEvent != null;
            }
        }

        #region abstract methods

        #region public
        public abstract string ID { get; }
        public abstract string Name { get; }

        public abstract void Close();

        public abstract void Shown();
        /// <summary>
        /// Called with a plugin-specific parameter. The base implementation does nothing, so
        /// overrides need not call it.
        /// </summary>
        public virtual void Initialize(object parameter)
        {
        }

        public abstract void Print(string title);

        /// <summary>
        /// Does nothing by default. Plugins that show reverse-geocoded addresses override it to
        /// refresh them.
        /// </summary>
        public virtual void RevGeoSourceChanged()
        {

        }

        public abstract void ClearGPSLayer();

        #region Carte Shapes
        /// <summary>
        /// Corners are left-top (lt) and right-bottom (rb), with x as longitude and y as latitude.
        /// The returned id is the one ClearRectangle expects.
        /// </summary>
        public abstract int DrawRectangle(double lt_x, double lt_y, double rb_x, double rb_y, bool zoom, Color color, int lineWidth);
        public abstract int DrawRectangle(double lt_x, double lt_y, double rb_x, double rb_y, bool zoom, Color color, Color fillColor, int lineWidth);
        public abstract int DrawRectangle(double lt_x, double lt_y, double rb_x, double rb_y, bool zoom, Color color, Color fillColor, int lineWidth, string rectangleName);
        public abstract bool ClearRectangle(int id);
        public abstract void ClearAllRectangles();

        /// <summary>
        /// radius is passed through unchanged, in whatever unit the plugin uses.
        /// </summary>
        public abstract int DrawCircle(double longitude, double latitude, double radius, bool zoom, Color borderLineColor, int borderLineWidth);
        public abstract int DrawCircle(double longitude, double latitude, double radius, bool zoom, Color borderLineColor, Color fillColor, int borderLineWidth);
        public abstract int DrawCircle(double longitude, double latitude, double radius, bool zoom, Color borderLineColor, Color fillColor, int borderLineWidth, string circleName);
        public abstract bool ClearCircle(int id);
        public abstract void ClearAllCircles();

        public abstract int DrawPolygon(ICollection<IGpsLocation> polygon, bool zoom, Color borderLineColor, int borderLineWidth);
        public abstract int DrawPolygon(ICollection<IGpsLocation> polygon, bool zoom, Color borderLineColor, Color fillColor, int borderLineWidth);
        public abstract int DrawPolygon(ICollection<IGpsLocation> polygon, bool zoom, Color borderLineColor, Color fillColor, int borderLineWidth, string zoneName);
        public abstract bool ClearPolygon(int id);
        public abstract void ClearAllPolygons();

        /// <summary>
        /// diameter sets the width of the road corridor drawn around roadCoords.
        /// </summary>
        public abstract int DrawRoadPolygon(ICollection<IGpsLocation> roadCoords, bool zoom, Color borderLineColor, Color fillColor, int borderLineWidth, float diameter, string zoneName);
        public abstract bool ClearRoadPolygon(int id);
        public abstract void ClearAllRoadPolygons();

        /// <summary>
        /// Draws all given shapes on a map and returns dictionary where keys are shapes and values are drawn shape ids.
        /// </summary>
        /// <param name="shapes"></param>
        /// <returns>Shape ids</returns>
        public virtual IDictionary<Shape, int> DrawShapes(ICollection<Shape> shapes, bool showZoneNames)
        {
            // Each entry is set with the indexer, not Add, so a shape listed twice is drawn twice
            // and keeps the id of its last drawing. The result has one entry per distinct shape,
            // not one per input item.
            var shapeIds = new Dictionary<Shape, int>();
            foreach (var shape in shapes)
            {
                // The type tests run in a fixed order, and the first match wins. Shapes.Polyline
                // is tested before Polygon, so a shape that is both is drawn as a polyline. A
                // shape that matches none of the types gets -1. A null entry also falls through to
                // the else branch, and the dictionary indexer then throws ArgumentNullException on
                // the null key.
                var circle = shape as Circle;
                var rectangle = shape as Shapes.Rectangle;
                var polygon = shape as Polygon;
                var polyline = shape as Shapes.Polyline;
                var road = shape as Road;

                if (circle != null)
                {
                    // Each Draw* overload passes zoom false, so only the caller decides when to
                    // zoom.
                    shapeIds[shape] = DrawCircle(circle, showZoneNames);
                }
                else if (rectangle != null)
                {
                    shapeIds[shape] = DrawRectangle(rectangle, showZoneNames);
                }
                else if (polyline != null)
                {
                    shapeIds[shape] = DrawPolyline(polyline, showZoneNames);
                }
                else if (polygon != null)
                {
                    shapeIds[shape] = DrawPolygon(polygon, showZoneNames);
                }
                else if (road != null)
                {
                    shapeIds[shape] = DrawRoad(road, showZoneNames);
                }
                else
                {
                    // -1 is the id for a shape that was not drawn. The Draw* overrides return it
                    // too.
                    shapeIds[shape] = -1;
                }
            }
            return shapeIds;
        }

        public abstract double CalcTrackLength(ICollection<IGpsLocation> track);

        /// <summary>
        /// Zooms map to shapes specified by given ids.
        /// </summary>
        public virtual void ZoomToZones(List<int> circles, List<int> rectangles, List<int> polygons)
        {
        }

        /// <summary>
        /// Zooms to all zones on the map.
        /// </summary>
        public virtual void ZoomToAllZones()
        {
        }

        /// <summary>
        /// Zooms the map to show the bounding box defined by the given top left and bottom right locations.
        /// </summary>
        /// <param name="topLeft">Top corner location.</param>
        /// <param name="bottomRight">Bottom corner location.</param>
        public virtual void ZoomTo(IGpsLocation topLeft, IGpsLocation bottomRight)
        {
        }

        /// <summary>
        /// Centers map by location.
        /// </summary>
        /// <param name="location"></param>
        public virtual void CenterAt(IGpsLocation location)
        {
        }

        /// <summary>
        /// Centers map by location at given zoom level.
        /// </summary>
        /// <param name="location"></param>
        /// <param name="zoomLevel"></param>
        public virtual void CenterAt(IGpsLocation location, int zoomLevel)
        {
        }

        /// <summary>
        /// Returns center of map.
        /// </summary>
        public virtual IGpsLocation GetCenter()
        {
            // The base class returns null, so a plugin without centering support yields no
            // location.
            return null;
        }

        /// <summary>
        /// Returns map zoom level.
        /// </summary>
        public virtual int GetZoomLevel()
        {
            // -1 marks a zoom level the plugin does not report.
            return -1;
        }

        /// <summary>
        /// Draw a destination route
        /// </summary>
        /// <param name="locations">Locations of the destination route</param>
        /// <param name="lineWidth">Line width of the destination route</param>
        /// <param name="lineColor">Line color of the destination route</param>
        /// <param name="opacityValue">Opacity value of the destination route</param>
        /// <param name="zoom">Wether to zoom to the destination route or not</param>
        /// <returns></returns>
        public virtual int DrawDestinationRoute(IEnumerable<IGpsLocation> locations, int lineWidth, Color lineColor, double opacityValue, bool zoom)
        {
            // -1 means no route was drawn, so there is no id to pass to ClearDestinationRoute.
            return -1;
        }

        /// <summary>
        /// Clears a destination route from the map specified by an unique id.
        /// </summary>
        /// <param name="destinationRouteId"></param>
        public virtual void ClearDestinationRoute(int destinationRouteId)
        {
        }

        /// <summary>
        /// Clears all destination routes which are drawn on the map.
        /// </summary>
        public virtual void ClearAllDestinationRoutes()
        {
        }

        ///<summary>
        ///Optimazes the route.
        ///</summary>
        /// <param name="locations">Route points to optimaze.</param> 
        ///<return>Optimized route with new order numbers.</return>
        public virtual int[] OptimazeRoute(IGpsLocation[] locations)
        {
            // The base class returns null, not an empty array, so callers must check for null.
            return null;
        }

        /// <summary>
        /// Enters geo-fencing zone capture mode
        /// </summary>
        /// <param name="zoneType">Zone type of the geo fencing zone</param>
        /// <param name="lineColor">Line color of the geo fencing zone</param>
        /// <param name="lineWidth">Line width of the geo fencing zone</param>
        public abstract void EnterGeoFencingCaptureMode(GeoFenceZoneType zoneType, Color lineColor, int lineWidth);


        /// <summary>
        /// Exits geo-fencing zone capture mode
        /// </summary>
        public abstract void ExitGeoFencingCaptureMode();

        /// <summary>
        /// Shapes.Rectangle is qualified because System.Drawing also defines Rectangle. Zoom is
        /// always false, so drawing many shapes in a row never re-zooms the map for each one.
        /// </summary>
        public virtual int DrawRectangle(Shapes.Rectangle rectangle, bool showZoneName)
        {
            if (showZoneName && !string.IsNullOrEmpty(rectangle.Name))
            {
                // West/North map to lt_x/lt_y and East/South to rb_x/rb_y, so x is longitude and y
                // is latitude. The named overload always gets FillColor, even when it is
                // Color.Empty.
                return DrawRectangle(rectangle.West, rectangle.North, rectangle.East, rectangle.South, false, rectangle.BorderColor, rectangle.FillColor, rectangle.BorderWidth, rectangle.Name);
            }
            else
            {
                // Color.Empty selects the overload without a fill color. A named shape never
                // reaches this branch while showZoneName is true.
                if (!rectangle.FillColor.IsEmpty)
                {
                    return DrawRectangle(rectangle.West, rectangle.North, rectangle.East, rectangle.South, false, rectangle.BorderColor, rectangle.FillColor, rectangle.BorderWidth);
                }
                return DrawRectangle(rectangle.West, rectangle.North, rectangle.East, rectangle.South, false, rectangle.BorderColor, rectangle.BorderWidth);
            }
        }

        public virtual int DrawCircle(Circle circle, bool showZoneName)
        {
            if (showZoneName && !string.IsNullOrEmpty(circle.Name))
            {
                // Longitude comes before latitude here, the reverse of the order GetPolygonCenter
                // returns.
                return DrawCircle(circle.Longitude, circle.Latitude, circle.Radius, false, circle.BorderColor, circle.FillColor, circle.BorderWidth, circle.Name);
            }
            else
            {
                // As with rectangles, an empty FillColor selects the overload without fill.
                if (!circle.FillColor.IsEmpty)
                {
                    return DrawCircle(circle.Longitude, circle.Latitude, circle.Radius, false, circle.BorderColor, circle.FillColor, circle.BorderWidth);
                }
                return DrawCircle(circle.Longitude, circle.Latitude, circle.Radius, false, circle.BorderColor, circle.BorderWidth);
            }
        }

        public virtual int DrawPolygon(Polygon polygon, bool showZoneName)
        {
            if (showZoneName && !string.IsNullOrEmpty(polygon.Name))
            {
                // This explicit cast throws InvalidCastException if Locations is not an
                // ICollection<IGpsLocation>.
                return DrawPolygon((ICollection<IGpsLocation>)polygon.Locations, false, polygon.BorderColor, polygon.FillColor, polygon.BorderWidth, polygon.Name);
            }
            else
            {
                if (!polygon.FillColor.IsEmpty)
                {
                    return DrawPolygon((ICollection<IGpsLocation>)polygon.Locations, false, polygon.BorderColor, polygon.FillColor, polygon.BorderWidth);
                }
                return DrawPolygon((ICollection<IGpsLocation>)polygon.Locations, false, polygon.BorderColor, polygon.BorderWidth);
            }
        }

        /// <summary>
        /// showZoneName is ignored here, and the road's Name is always passed on.
        /// </summary>
        public virtual int DrawRoad(Road road, bool showZoneName)
        {
            return DrawRoadPolygon(road.Locations, false, road.BorderColor, road.FillColor, road.BorderWidth, road.Diameter, road.Name);
        }

        #endregion

        #region Pushpins

        public virtual Point GetPushpinLocation(int pushpinId)
        {
            // Point.Empty is also a valid screen point (0, 0), so it cannot tell "not supported"
            // apart from the top-left corner.
            return Point.Empty;
        }

        /// <summary>
        /// Convert GPS geo coordinatates to screen device coordinates
        /// </summary>
        /// <param name="location"></param>
        /// <returns>Point</returns>
        public virtual Point GpsToPoint(IGpsLocation location)
        {
            // The base class returns Point.Empty (0, 0) for every location.
            return Point.Empty;
        }

        /// <summary>
        /// Convert screen device coordinates to GPS geo coordinatates
        /// </summary>
        /// <param name="point"></param>
        /// <returns>GpsLocation</returns>
        public virtual IGpsLocation PointToGps(Point point)
        {
            // The base class returns null for every point.
            return null;
        }
        #endregion Pushpins

        #region Polylines

        /// <summary>
        /// Draws the given polyline shape on the map and returns its Id.
        /// </summary>
        public virtual int DrawPolyline(Shapes.Polyline polyline, bool showZoneName)
        {
            // The unqualified Polyline is the type in Jalterex.Mapping, which takes precedence over
            // the Shapes import. Segments is cast to IEnumerable<LineSegment> to build it.
            // showZoneName is ignored, and the result is drawn without zooming.
            var pl = new Polyline((IEnumerable<LineSegment>)polyline.Segments, polyline.BorderColor, polyline.BorderWidth);
            return DrawPolyline(pl, false);
        }

        /// <summary>
        /// Draws the given polyline on the map.
        /// </summary>
        public abstract int DrawPolyline(Polyline polyline, bool zoom);

        /// <summary>
        /// Removes the given polyline from the map.
        /// </summary>
        public abstract bool ClearPolyline(int polylineId);

        /// <summary>
        /// 	Clears all polylines from the map.
        /// </summary>
        public abstract void ClearPolylines();

        public abstract void ZoomToAllPolylines();
        #endregion

        #endregion // public
        #endregion //abstract

        #region virtual methods

        public virtual void AppendBalloonText(string id, string text)
        {
        }

        #region Pushpins

        /// <summary>
        /// Removes only the listed ids. The parameterless ClearPushpins removes all pushpins.
        /// </summary>
        public abstract void ClearPushpins(List<int> pushpinIds);

        public abstract bool ClearPushpin(int pushpinId);

        /// <summary>
        /// center asks the plugin to center the map on the new pushpin. The returned id is the one
        /// ClearPushpin and GetPushpinLocation take.
        /// </summary>
        public abstract int AddPushpin(Pushpin pushpin, bool center);

        public abstract void ClearPushpins();

        /// <summary>
        /// Pushpin objects are the keys, so duplicates in the list collapse into one entry.
        /// </summary>
        public abstract Dictionary<Pushpin, int> AddPushpins(List<Pushpin> pushpins, bool zoom);
        #endregion
        #endregion

        /// <summary>
        /// Returns the center of the bounding box, not the area centroid. The result is { lat, long
        /// }, which is the reverse of the longitude-first order the draw methods take. Example:
        /// lats 10, 20, 14 and longs 5, 9, 7 give { 15, 7 }.
        /// </summary>
        public static double[] GetPolygonCenter(ICollection<IGpsLocation> polygon)
        {
            // With fewer than three points this returns an empty array, not null, so callers must
            // check Length before indexing. A null collection throws here.
            if (polygon.Count < 3)
            {
                return new double[0];
            }
            // Each bound is a separate pass over the collection, so the input is enumerated four
            // times.
            double minLat = polygon.Select(p => p.Lat).Min();
            double minLong = polygon.Select(p => p.Long).Min();
            double maxLat = polygon.Select(p => p.Lat).Max();
            double maxLong = polygon.Select(p => p.Long).Max();

            double centerLat = (minLat + maxLat) / 2;
            double centerLong = (minLong + maxLong) / 2;

            return new double[] { centerLat, centerLong };
        }

        public virtual void Reload()
        {
        }

        public virtual void SetGoogleTrafficLayer(bool enable)
        {
        }
    }
}
