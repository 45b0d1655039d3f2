/*
 * Wraps a MapX ActiveX map behind the InterMapBase interface. Geofence shapes, road lines,
 * polylines and pushpins are drawn as features on in-memory temporary layers, and each drawn item
 * is kept in an id-keyed dictionary so it can be deleted or redrawn later. Mouse and tool events
 * from the control become zoom, pan, click and geofence-capture actions. Nothing works until
 * MapControl is first read, because that read builds the user control and runs initialise, which
 * wires events, custom tools and bitmap symbol styles. Geofence capture runs in order:
 * EnterGeoFencingCaptureMode, then ToolUsed or PolyToolUsed draws a preview and raises a zone
 * event, then ExitGeoFencingCaptureMode restores the tool and erases the preview.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Collections.ObjectModel;
using System.Windows.Forms;
using System.IO;
using System.Threading;
using System.Drawing;
using System.Drawing.Imaging;
using System.Drawing.Printing;
using System.Reflection;
using Microsoft.Win32;
using Jalterex.Gps;
using MapXLib;

namespace Jalterex.Mapping.MapX
{
    /// <summary>
    /// This class reppresents the MapInfo MapX 5.0 Control.
    /// </summary>
    public class MapX : InterMapBase
    {
    
        #region Constants

        /// <summary>
        /// Returned unchanged by both ID and Name.
        /// </summary>
        private const string MAP_NAME = "MapX";
        /// <summary>
        /// Names of the temporary layers that getTempLayer looks up or creates on first use. The
        /// pushpin layer is also removed as a whole by ClearPushpins and comes back empty on the
        /// next access.
        /// </summary>
        private const string pushpinsLayerName = "Pushpins"; 
        private const string polylineLayerName = "Polylines";
        private const int HIENGLISH_CONVERSION = 1000;

        //Custom tools
        private const short selectorTool = 90;
        /// <summary>
        /// Custom tool numbers registered in createCustomtools and matched against e.toolNum in the
        /// tool events. The three geofence tools are switched in by EnterGeoFencingCaptureMode, and
        /// zoomInTool is the tool set at start-up.
        /// </summary>
        private const short rectangleGeofenceTool = 91;
        private const short zoomInTool = 92;
        private const short zoomOutTool = 93;
        private const short panTool = 94;
        private const short circleGeofenceTool = 95;
        private const short polygonGeofenceTool = 96;
        /// <summary>
        /// createCustomtools does not register this number. ToolUsed only compares the reported
        /// tool number with it, to decide whether the control's own default handling may proceed.
        /// </summary>
        private const short defaultPanTool = 1001;
                
        #endregion
        
        #region Private Fields
        private log4net.ILog logger;
        private MapUserControl mapUserControl;
        /// <summary>
        /// Assigned only in initialise, which runs on the first read of MapControl. Every member
        /// that touches axMap needs that read to have happened first.
        /// </summary>
        private AxMapXLib.AxMap axMap;
        /// <summary>
        /// Reported by Enabled. setSelectedGeoSet sets it to true before it tries to load a
        /// non-empty geoset.
        /// </summary>
        private bool enable = false;
        private bool shift = false;
        /// <summary>
        /// This layer holds rectangles, circles, polygons and road lines alike, so their Clear
        /// methods all delete from the same layer.
        /// </summary>
        private string geofenceLayerName = "Geofence Zones";
        private bool showScaleBar = false;
        /// <summary>
        /// Built on each mouse-down while a click or double-click handler is assigned. Both click
        /// events reuse it because they carry no coordinates of their own. It stays null until the
        /// first such mouse-down.
        /// </summary>
        private MapClickEventArgs DblClickArgs;

        //MapInfoSymbols
        private BitmapSymbols customBitmapSymbols;

        //Tools
        private short lastUsedTool = 0;

        //Circles
        private Dictionary<int, MapFeature> circles = new Dictionary<int, MapFeature>();
        /// <summary>
        /// Each id counter starts at 0 and is raised with Interlocked.Increment before use, so the
        /// first id issued is 1. Ids are never reused after a clear, which leaves -1 free as the
        /// failure value.
        /// </summary>
        private int lastCircleId = 0;

        //Rectangles
        private Dictionary<int, MapFeature> rectangles = new Dictionary<int, MapFeature>();
        private int lastRectangleId = 0;

        //Polygons
        private Dictionary<int, MapFeature> polygons = new Dictionary<int, MapFeature>();
        private int lastPolygonId = 0;

        //Pushpins
        private Dictionary<int, Pushpin> pushpins = new Dictionary<int, Pushpin>();
        /// <summary>
        /// Maps each pin object to the layer features drawn for it, so one pin can be deleted
        /// without touching the others. Dictionary.Add throws if a pin equal to one already stored
        /// is added again.
        /// </summary>
        private Dictionary<Pushpin, List<Feature>> pushpinFeatures = new Dictionary<Pushpin, List<Feature>>();
        private int lastPushpinId = 0;

        /// <summary>
        /// Zone type of the current capture. clearSelectingZone uses it to choose which dictionary
        /// the preview id in selectingZoneId belongs to, so it must match the shape that was drawn.
        /// </summary>
        private GeoFenceZoneType selectingZoneType;
        //Polygons and polylines
        private Dictionary<int, MapFeature> polylines = new Dictionary<int, MapFeature>();
        private int lastPolylineId = 0;

        //Road zones
        private Dictionary<int, MapFeature> roads = new Dictionary<int, MapFeature>();
        private int lastRoadId = 0;

        //Previusly selected geofencezone
        private int selectingZoneId = -1;

        //default symbols
        private Dictionary<Symbol, Style> defaultSymbols;
        /// <summary>
        /// Six style sets, one per SymbolSet value. createSymbols builds them from the matching
        /// name dictionaries, and getSymbols chooses among them.
        /// </summary>
        private Dictionary<Symbol, Style> activeSymbols;
        private Dictionary<Symbol, Style> pasiveSymbols;
        private Dictionary<Symbol, Style> defaultSmallSymbols;
        private Dictionary<Symbol, Style> activeSmallSymbols;
        private Dictionary<Symbol, Style> pasiveSmallSymbols;
        /// <summary>
        /// Bitmap names per symbol. loadCustomSymbols fills them only when the MapX program
        /// directory is found in the registry; otherwise they stay null.
        /// </summary>
        private Dictionary<Symbol, string> defaultSymbolNames;
        private Dictionary<Symbol, string> activeSymbolNames;
        private Dictionary<Symbol, string> pasiveSymbolNames;
        private Dictionary<Symbol, string> defaultSmallSymbolNames;
        private Dictionary<Symbol, string> activeSmallSymbolNames;
        private Dictionary<Symbol, string> pasiveSmallSymbolNames;

        /// <summary>
        /// Mirrors the inverse of axMap.AutoRedraw.
        /// </summary>
        private bool suppressMapRedrawing;
        /// <summary>
        /// Line colour and width passed to EnterGeoFencingCaptureMode. They are used for the
        /// preview shapes drawn while a zone is being captured.
        /// </summary>
        private Color geofenceLineColor;
        private int geofenceLineWidth;

        #endregion
        
        #region Constructor

        /// <summary>
        /// Create instance of the MapX control.
        /// </summary>
        public MapX()
        {
            // The logger is named after the runtime type, so a derived class logs under its own
            // name.
            logger = log4net.LogManager.GetLogger(GetType());
        }

        #endregion
        
        #region Methods

        /// <summary>
        /// Zooms to one layer's bounds when given a name, or to the combined bounds of all layers
        /// when the name is null or empty. A name that is not in the collection makes the Layers
        /// indexer throw a COMException, and it is not caught here.
        /// </summary>
        internal void Zoom(string layerName)
        {
            if (!String.IsNullOrEmpty(layerName))
            {
                zoom(axMap.Layers[layerName]);
            }
            else
            {
                zoom(axMap.Layers.Bounds);
            }
        }

        #endregion

        #region IMapControl Members

        public override string ID
        {
            get { return MAP_NAME; }
        }
        public override string Name
        {
            get { return MAP_NAME; }
        }

        public override bool Available
        {
            get
            {
                // Checks whether the MapX 5 COM class is registered under its ProgID. No map is
                // created by this check.
                if (Type.GetTypeFromProgID("MapX.Map.5") != null)
                    return true;
                else
                    return false;
            }
        }

        public override bool Enabled
        {
            get { return enable; }
            set { enable = value; }
        }

        public override bool Visible
        {
            get
            {
                // False until MapControl has been read, because the user control does not exist
                // before then.
                if (mapUserControl != null && mapUserControl.Visible)
                    return true;
                else
                    return false;
            }
        }

        public override System.Windows.Forms.Control MapControl
        {
            get
            {
                // The user control is created once, on the first read, and initialise then wires
                // its inner ActiveX map; later reads return the same instance. The geoset-change
                // subscription makes a selection made in the user control load the new map.
                if (mapUserControl == null)
                {
                    mapUserControl = new MapUserControl(this);
                    initialise(mapUserControl.AxMap);
                    mapUserControl.SelectedGeoSetChaged += new EventHandler(mapUserControl_SelectedGeoSetChaged);
                }
                return mapUserControl;
            }
        }

        public override Icon MapIcon
        {
            get { return Properties.Resources.MapInfo; }
        }

        /// <summary>
        /// Gets if map control supports printing.
        /// </summary>
        public override bool SupportsPrinting
        {
            get { return true; }
        }

        /// <summary>
        /// Suppresses the map redrawing operation.
        /// </summary>
        public override bool SuppressMapRedrawing
        {
            get
            {
                return suppressMapRedrawing;
            }
            set
            {
                suppressMapRedrawing = value;
                // AutoRedraw is set to the opposite value. Setting this property to true stops the
                // control redrawing after each change until it is set back to false.
                axMap.AutoRedraw = !suppressMapRedrawing;
            }
        }

        public override void Close()
        {
            // Records the geoset currently loaded in the control in the MapXConfig default
            // settings.
            MapXConfig.Default.MapInfoGeoSet = axMap.GeoSet;
        }


        public override void Shown()
        {
            // Loads whatever geoset the user control has selected, by the same path a selection
            // change takes.
            setSelectedGeoSet();
        }


        public override void Print(string title)
        {
            // Delegates to the user control, so MapControl must have been read first.
            mapUserControl.Print(title);
        }

        /// <summary>
        /// Clears the GPS layer.
        /// </summary>
        public override void ClearGPSLayer()
        {
        }

        /// <summary>
        /// Draws rectangle from two points with tipical drawing options.
        /// </summary>
        /// <param name="lt_x">Left top corner longitude.</param>
        /// <param name="lt_y">Left top corner latitude.</param>
        /// <param name="rb_x">Right bottom corner longitude.</param>
        /// <param name="rb_y">Right bottom corner latitude.</param>
        /// <param name="zoom">If zoom map to region so that it exactly fits.</param>
        /// <param name="color">Border line color</param>
        /// <param name="lineWidth">Border line width</param>
        /// <returns>Rectangle object ID in collection</returns>
        public override int DrawRectangle(double lt_x, double lt_y, double rb_x, double rb_y, bool zoom, Color color, int lineWidth)
        {
            // The corners are added in the order top-left, top-right, bottom-right, bottom-left,
            // so the ring runs around the edge without crossing itself; x values are longitudes
            // and y values latitudes. For example, corners (10, 50) and (12, 48) give the points
            // (10,50), (12,50), (12,48), (10,48).
            MapXLib.Points rectanglePoints = new MapXLib.PointsClass();
            rectanglePoints.AddXY(lt_x, lt_y, Type.Missing);
            rectanglePoints.AddXY(rb_x, lt_y, Type.Missing);
            rectanglePoints.AddXY(rb_x, rb_y, Type.Missing);
            rectanglePoints.AddXY(lt_x, rb_y, Type.Missing);
            MapFeature feature = new MapFeature(MapFeatureType.Polygon, rectanglePoints, color, (short)lineWidth);
            
            Layer layer = geofenceLayer;
            
            // An id is issued only when AddToMapLayer returns a feature. Otherwise -1 is returned,
            // nothing is stored and the counter stays where it was.
            int id = -1;
            Feature mapFeature = feature.AddToMapLayer(axMap, geofenceLayer);            
            if (mapFeature != null)
            {
                id = Interlocked.Increment(ref lastRectangleId);
                rectangles.Add(id, feature);
                if (zoom)
                {
                    // Fits the view to the shape just added, through the bounds overload of zoom,
                    // which adds a 10% margin.
                    this.zoom(mapFeature.Bounds);
                }
            }
            return id;
        }
      
        /// <summary>
        /// Clears all the rectangles drawen with DrawRectangle method.
        /// </summary>
        public override void ClearAllRectangles()
        {
            Layer layer = geofenceLayer;
            // A COMException on one feature is ignored so that the remaining features are still
            // deleted. The dictionary is emptied in every case, and the id counter is not reset.
            foreach (MapFeature feature in rectangles.Values)
            {
                try
                {
                    layer.DeleteFeature(feature.Feature);
                }
                catch (System.Runtime.InteropServices.COMException)
                {
                }
            }
            rectangles.Clear();
        }

        /// <summary>
        /// Method not implemented. Throws exception.
        /// </summary>
        public override double CalcTrackLength(ICollection<IGpsLocation> track)
        {
            // Always throws, whatever track is passed.
            throw new Exception(Properties.Resources.NotImplementedExceptionMessage);
        }
        
        public override void EnterGeoFencingCaptureMode(GeoFenceZoneType zoneType, Color lineColor, int lineWidth)
        {
            // The colour and width are kept for the preview shapes that the tool events draw. The
            // current tool is recorded before switching so that ExitGeoFencingCaptureMode can
            // restore it. A zone type other than the three listed leaves the current tool
            // unchanged.
            selectingZoneType = zoneType;
            geofenceLineColor = lineColor;
            geofenceLineWidth = lineWidth;

            lastUsedTool = (short)axMap.CurrentTool;

            switch (zoneType)
            {
                case GeoFenceZoneType.Circle:
                    axMap.CurrentTool = (ToolConstants)circleGeofenceTool;
                    break;
                case GeoFenceZoneType.Polygon:
                    axMap.CurrentTool = (ToolConstants)polygonGeofenceTool;
                    break;
                case GeoFenceZoneType.Square:
                    axMap.CurrentTool = (ToolConstants)rectangleGeofenceTool;
                    break;
            }
            // The map toolstrip stays disabled while capturing, so its buttons cannot change the
            // tool; ExitGeoFencingCaptureMode enables it again.
            mapUserControl.MapToolStrip.Enabled = false;
        }


        public override void ExitGeoFencingCaptureMode()
        {
            // A value of 0 means no tool was recorded, and the current tool is then left as it is.
            // After the toolstrip is enabled again, the preview shape drawn during capture is
            // removed.
            if (lastUsedTool != 0)
            {
                axMap.CurrentTool = (ToolConstants)lastUsedTool;                
            }
            mapUserControl.MapToolStrip.Enabled = true;
            clearSelectingZone();
        }

        public override int DrawCircle(double longitude, double latitude, double radius, bool zoom, Color borderLineColor, int borderLineWidth)
        {
            MapXLib.Point center = new PointClass();
            // Set takes x first, so the centre is longitude then latitude.
            center.Set(longitude, latitude);

            // The radius is handed to MapFeature unchanged. When the circle tool draws, it passes
            // the drag distance that ToolUsed reports.
            MapFeature feature = new MapFeature(center, radius, borderLineColor, (short)borderLineWidth);
            int id = -1;
            Feature mapFeature = feature.AddToMapLayer(axMap, geofenceLayer);            
            if (mapFeature != null)
            {
                id = Interlocked.Increment(ref lastCircleId);
                circles.Add(id, feature);
                if (zoom)
                {
                    this.zoom(mapFeature.Bounds);
                }
            }
            return id;

        }


        public override bool ClearCircle(int id)
        {
            bool ret = false;
            // Returns true only when both the layer delete and the dictionary removal succeed. If
            // DeleteFeature throws a COMException, the entry is still removed but false is
            // returned. An unknown id returns false and changes nothing.
            if (circles.ContainsKey(id))
            {
                try
                {
                    geofenceLayer.DeleteFeature(circles[id].Feature);
                    ret = true;
                }
                catch (System.Runtime.InteropServices.COMException)
                {
                    ret = false;
                }
                ret &= circles.Remove(id);
            }
            return ret;
        }

        public override void ClearAllCircles()
        {
            Layer layer = geofenceLayer;
            foreach (MapFeature feature in circles.Values)
            {
                try
                {
                    layer.DeleteFeature(feature.Feature);
                }
                catch (System.Runtime.InteropServices.COMException)
                {
                }
            }
            circles.Clear();
        }

        public override bool ClearRectangle(int id)
        {
            // Same contract as ClearCircle, applied to the rectangle dictionary.
            bool ret = false;
            if (rectangles.ContainsKey(id))
            {
                try
                {
                    geofenceLayer.DeleteFeature(rectangles[id].Feature);
                    ret = true;
                }
                catch (System.Runtime.InteropServices.COMException)
                {
                    ret = false;
                }
                ret &= rectangles.Remove(id);
            }
            return ret;
        }

        public override int DrawPolygon(ICollection<IGpsLocation> polygon, bool zoom, Color borderLineColor, int borderLineWidth)
        {

            // Each location becomes one vertex, with x = Long and y = Lat, in the collection's
            // enumeration order, and that order sets the order of the polygon's edges. Whether an
            // id is issued depends only on AddToMapLayer returning a feature.
            Points polygonPoints = new PointsClass();

            foreach (IGpsLocation location in polygon)
            {
                polygonPoints.AddXY(location.Long, location.Lat, Type.Missing);
            }
            MapFeature feature = new MapFeature(MapFeatureType.Polygon, polygonPoints, borderLineColor, (short)borderLineWidth);
            
            Layer layer = geofenceLayer;

            int id = -1;
            Feature mapFeature = feature.AddToMapLayer(axMap, geofenceLayer);
            if (mapFeature != null)
            {
                id = Interlocked.Increment(ref lastPolygonId);
                polygons.Add(id, feature);
                if (zoom)
                {
                    this.zoom(mapFeature.Bounds);
                }
            }
            return id;
        }

        /// <summary>
        /// Same contract as ClearCircle: the entry is removed even when the layer delete fails, but
        /// false is then returned.
        /// </summary>
        public override bool ClearPolygon(int id)
        {
            bool ret = false;
            if (polygons.ContainsKey(id))
            {
                try
                {
                    geofenceLayer.DeleteFeature(polygons[id].Feature);
                    ret = true;
                }
                catch (System.Runtime.InteropServices.COMException)
                {
                    ret = false;
                }
                ret &= polygons.Remove(id);
            }
            return ret;

        }

        public override void ClearAllPolygons()
        {
            Layer layer = geofenceLayer;
            foreach (MapFeature feature in polygons.Values)
            {
                try
                {
                    layer.DeleteFeature(feature.Feature);
                }
                catch (System.Runtime.InteropServices.COMException)
                {
                }
            }
            polygons.Clear();
        }

        // Zones are drawn as outlines on this map: the fill colour is not drawn and zone names are
        // not shown, so these overloads draw what the plain ones draw.

        public override int DrawRectangle(double lt_x, double lt_y, double rb_x, double rb_y, bool zoom, Color color, Color fillColor, int lineWidth)
        {
            return DrawRectangle(lt_x, lt_y, rb_x, rb_y, zoom, color, lineWidth);
        }

        public override int DrawRectangle(double lt_x, double lt_y, double rb_x, double rb_y, bool zoom, Color color, Color fillColor, int lineWidth, string rectangleName)
        {
            return DrawRectangle(lt_x, lt_y, rb_x, rb_y, zoom, color, lineWidth);
        }

        public override int DrawCircle(double longitude, double latitude, double radius, bool zoom, Color borderLineColor, Color fillColor, int borderLineWidth)
        {
            return DrawCircle(longitude, latitude, radius, zoom, borderLineColor, borderLineWidth);
        }

        public override int DrawCircle(double longitude, double latitude, double radius, bool zoom, Color borderLineColor, Color fillColor, int borderLineWidth, string circleName)
        {
            return DrawCircle(longitude, latitude, radius, zoom, borderLineColor, borderLineWidth);
        }

        public override int DrawPolygon(ICollection<IGpsLocation> polygon, bool zoom, Color borderLineColor, Color fillColor, int borderLineWidth)
        {
            return DrawPolygon(polygon, zoom, borderLineColor, borderLineWidth);
        }

        public override int DrawPolygon(ICollection<IGpsLocation> polygon, bool zoom, Color borderLineColor, Color fillColor, int borderLineWidth, string zoneName)
        {
            return DrawPolygon(polygon, zoom, borderLineColor, borderLineWidth);
        }

        /// <summary>
        /// Draws a road zone as its centre line on the geofence layer; the corridor width is not
        /// drawn. Returns -1 when the line was not added (it needs at least two points).
        /// </summary>
        public override int DrawRoadPolygon(ICollection<IGpsLocation> roadCoords, bool zoom, Color borderLineColor, Color fillColor, int borderLineWidth, float diameter, string zoneName)
        {
            // Points are added in the order given and stored as a polyline on the geofence layer,
            // not the polyline layer. Road lines are deleted through ClearRoadPolygon and
            // ClearAllRoadPolygons, and they have their own id counter.
            Points roadPoints = new PointsClass();
            foreach (IGpsLocation location in roadCoords)
            {
                roadPoints.AddXY(location.Long, location.Lat, Type.Missing);
            }
            MapFeature feature = new MapFeature(MapFeatureType.Polyline, roadPoints, borderLineColor, (short)borderLineWidth);
            int id = -1;
            Feature mapFeature = feature.AddToMapLayer(axMap, geofenceLayer);
            if (mapFeature != null)
            {
                id = Interlocked.Increment(ref lastRoadId);
                roads.Add(id, feature);
                if (zoom)
                {
                    this.zoom(mapFeature.Bounds);
                }
            }
            return id;
        }

        public override bool ClearRoadPolygon(int id)
        {
            bool ret = false;
            if (roads.ContainsKey(id))
            {
                try
                {
                    geofenceLayer.DeleteFeature(roads[id].Feature);
                    ret = true;
                }
                catch (System.Runtime.InteropServices.COMException)
                {
                    ret = false;
                }
                ret &= roads.Remove(id);
            }
            return ret;
        }

        public override void ClearAllRoadPolygons()
        {
            Layer layer = geofenceLayer;
            foreach (MapFeature feature in roads.Values)
            {
                try
                {
                    layer.DeleteFeature(feature.Feature);
                }
                catch (System.Runtime.InteropServices.COMException)
                {
                }
            }
            roads.Clear();
        }

        public override void ZoomToAllPolylines()
        {
            // Reading polylineLayer creates that layer if it does not exist yet, so this works
            // before any polyline has been drawn.
            zoom(polylineLayer.Bounds);
        }
                
        public override int AddPushpin(Pushpin pushpin, bool center)
        {
            // The id is issued and stored before the feature is drawn, so each call raises the
            // counter. addPushpin supplies the features that ClearPushpin later deletes.
            int id = Interlocked.Increment(ref lastPushpinId);
            pushpins.Add(id, pushpin);
            pushpinFeatures.Add(pushpin, addPushpin(pushpin));
            if (center)
            {
                // The optimized path moves the map only when the pin falls near or outside the
                // edge of the view. The plain path always recentres on the pin.
                if (OptimizedMapCentering)
                {
                    centerMapOptimized(pushpin.Location.Long, pushpin.Location.Lat);
                }
                else
                {
                    axMap.CenterX = pushpin.Location.Long;
                    axMap.CenterY = pushpin.Location.Lat;
                }
            }
            return id;
        }

        public override Dictionary<Pushpin, int> AddPushpins(List<Pushpin> pushpins, bool zoom)
        {
            // Progress is the pin's list index as a percentage of the count. For 4 pins it reports
            // 0, 25, 50 and 75 before the loop ends, and IndexOf gives a repeated pin its first
            // index.
            Dictionary<Pushpin, int> ans = new Dictionary<Pushpin, int>(pushpins.Count);
            foreach (Pushpin pin in pushpins)
            {
                OnOperationProgressEvent((int)(((float)pushpins.IndexOf(pin) / (float)pushpins.Count) * 100));
                int id = Interlocked.Increment(ref lastPushpinId);
                this.pushpins.Add(id, pin);
                ans[pin] = id;
                pushpinFeatures.Add(pin, addPushpin(pin));
            }
            if (zoom)
            {
                // Fits the whole pushpin layer, so pins added by earlier calls are included as
                // well as these.
                this.zoom(pushpinsLayer);
            }
            // Progress is reset to 0 once all pins are drawn.
            OnOperationProgressEvent(0);
            return ans;
        }

        public override bool ClearPushpin(int pushpinId)
        {
            bool ret = false;
            // The pin's features are deleted from the layer before both maps are updated, because
            // the lookup needs the pin, which is found through the id. Failed feature deletes are
            // swallowed by clearFeatures; the result comes from removing the id, and an unknown id
            // gives false.
            if (pushpins.ContainsKey(pushpinId))
            {
                ret = true;
                clearFeatures(pushpinFeatures[pushpins[pushpinId]]);
                pushpinFeatures.Remove(pushpins[pushpinId]);
                ret = pushpins.Remove(pushpinId);
            }
            return ret;
        }

        public override void ClearPushpins()
        {
            // Removing the whole layer drops every pin feature at once. The next access to
            // pushpinsLayer recreates the layer empty, and the id counter keeps its value.
            removeLayer(pushpinsLayerName);
            pushpinFeatures.Clear();
            pushpins.Clear();
        }

        public override void ClearPushpins(List<int> pushpinIds)
        {
            // Ids that are not stored are skipped silently, so duplicates in the list are
            // harmless.
            foreach (int pushpinId in pushpinIds)
            {
                if (pushpins.ContainsKey(pushpinId))
                {
                    clearFeatures(pushpinFeatures[pushpins[pushpinId]]);
                    pushpinFeatures.Remove(pushpins[pushpinId]);
                    pushpins.Remove(pushpinId);
                }
            }
        }

        public override int DrawPolyline(Polyline polyline, bool zoom)
        {
            // Progress is reported per point as i / Count * 100. For a 200-point line it steps
            // through 0, 0.5 truncated to 0, and so on up to 99, then it is reset to 0 after the
            // line is added.
            Points polylinePoints = new PointsClass();
            int i = 0;
            foreach (IGpsLocation point in polyline.Points)
            {
                OnOperationProgressEvent((int)(((float)i / (float)polyline.Points.Count) * 100));
                polylinePoints.AddXY(point.Long, point.Lat, Type.Missing);
                i++;
            }
            MapFeature feature = new MapFeature(MapFeatureType.Polyline, polylinePoints, polyline.Color,
                                                (short)polyline.Width);

            Layer layer = polylineLayer;
            
            int id = -1;
            // Polylines go on their own layer, separate from the geofence shapes, so
            // ZoomToAllPolylines fits only these lines.
            Feature mapFeature = feature.AddToMapLayer(axMap, layer);
            if (mapFeature != null)
            {
                id = Interlocked.Increment(ref lastPolylineId);
                polylines.Add(id, feature);
                if (zoom)
                {
                    this.zoom(mapFeature.Bounds);
                }
            }
            OnOperationProgressEvent(0);
            return id;
        }

        public override bool ClearPolyline(int id)
        {
            bool ret = false;
            if (polylines.ContainsKey(id))
            {
                try
                {
                    // Same contract as ClearCircle, applied to the polyline layer and dictionary.
                    polylineLayer.DeleteFeature(polylines[id].Feature);
                    ret = true;
                }
                catch (System.Runtime.InteropServices.COMException)
                {
                    ret = false;
                }
                ret &= polylines.Remove(id);
            }
            return ret;
        }

        public override void ClearPolylines()
        {
            Layer layer = polylineLayer;
            foreach (MapFeature feature in polylines.Values)
            {
                try
                {
                    layer.DeleteFeature(feature.Feature);
                }
                catch (System.Runtime.InteropServices.COMException)
                {
                }
            }
            polylines.Clear();
        }

        public override void ZoomTo(IGpsLocation topLeft, IGpsLocation bottomRight)
        {
            // Min and max put the corners in order, so any opposite pair works. For corners (12,
            // 48) and (10, 50) the box becomes xMin 10, yMin 48, xMax 12, yMax 50.
            zoom(Math.Min(topLeft.Long, bottomRight.Long), Math.Min(topLeft.Lat, bottomRight.Lat), Math.Max(topLeft.Long, bottomRight.Long), Math.Max(topLeft.Lat, bottomRight.Lat));
        }

        public override void CenterAt(IGpsLocation location)
        {
            // Moves the centre without changing the zoom width.
            axMap.CenterX = location.Long;
            axMap.CenterY = location.Lat;
        }

        private void axMap_MouseDownEvent(object sender, AxMapXLib.CMapXEvents_MouseDownEvent e)
        {
            // Bit 1 of the shift mask is the Shift key.
            shift = (e.shift & 1) == 1;
            if (ClickHandlerAssigned || DoubleClickHandlerAssigned)
            {
                double lon = 0;
                double lat = 0;
                float ex = e.x;
                float ey = e.y;
                // Converts the screen pixel position of the press into map longitude and latitude
                // for the event arguments.
                axMap.ConvertCoord(ref ex, ref ey, ref lon, ref lat, ConversionConstants.miScreenToMap);
                MouseButtons butt = MouseButtons.None;
                // MapX button codes 1, 2 and 4 become Left, Right and Middle; any other code
                // leaves None.
                if (e.button == 1)
                    butt = butt | MouseButtons.Left;
                if (e.button == 2)
                    butt = butt | MouseButtons.Right;
                if (e.button == 4)
                    butt = butt | MouseButtons.Middle;
                // Bits 1 and 2 of the shift mask are passed as the two modifier flags of the click
                // arguments.
                DblClickArgs = new MapClickEventArgs(lon, lat, new MouseEventArgs(butt, 1, (int)e.x, (int)e.y, 0), (e.shift & 1) == 1, (e.shift & 2) == 2 );
            }
        }

        private void axMap_DblClick(object sender, EventArgs e)
        {
            // The coordinates come from the mouse-down that preceded the double-click.
            if (DoubleClickHandlerAssigned)
              OnDoubleClickEvent(DblClickArgs);
        }

        private void axMap_ClickEvent(object sender, EventArgs e)
        {
            // The arguments are the ones built by the last mouse-down, since the click event
            // itself has no position.
            if (ClickHandlerAssigned)
              OnClickEvent(DblClickArgs);
        }

        #endregion

        #region Private Methods
        private Layer geofenceLayer
        {
           get
            {
                // Each read looks the layer up by name and creates it when it is missing, so a
                // layer removed elsewhere reappears empty on the next access.
                return getTempLayer(geofenceLayerName);
            }
        }

        private Layer pushpinsLayer
        {
            get
            {
                return getTempLayer(pushpinsLayerName);
            }
        }

        private Layer polylineLayer
        {
            get
            {
                return getTempLayer(polylineLayerName);
            }
        }

        private void initialise(AxMapXLib.AxMap axMap)
        {
            logger.Debug("Creating MapX.");

            logger.Info("MapX control version: " + axMap.Version);

            this.axMap = axMap;

            // Kilometres make Zoom widths and Distance results, which zoom() relies on, come out
            // in kilometres.
            axMap.MapUnit = MapXLib.MapUnitConstants.miUnitKilometer;
            axMap.AreaUnit = MapXLib.AreaUnitConstants.miUnitSquareMeter;
            // The error handler logs every control error and hides the control's own display for
            // error 1011.
            axMap.Error += new AxMapXLib.CMapXEvents_ErrorEventHandler(axMap_Error);
            if (showScaleBar)
            {
                addMapScaleLayer();
            }

            axMap.DrawUserLayer += new AxMapXLib.CMapXEvents_DrawUserLayerEventHandler(axMap_DrawUserLayer);
            // loadCustomSymbols must run first, because createSymbols reads the name dictionaries
            // that it fills.
            loadCustomSymbols();

            createSymbols();

            //Sets selectable geofence zone tools
            createCustomtools();
            // The zoom-in marquee is the starting tool, after the custom tools it depends on have
            // been registered.
            axMap.CurrentTool = (ToolConstants)zoomInTool;

            // These two events drive the zoom tools and the geofence capture.
            axMap.ToolUsed += new AxMapXLib.CMapXEvents_ToolUsedEventHandler(axMap_ToolUsed);
            axMap.PolyToolUsed += new AxMapXLib.CMapXEvents_PolyToolUsedEventHandler(axMap_PolyToolUsed);

            axMap.PreferCompactLegends = true;
            axMap.RedrawInterval = 50;
            // Click, double-click and mouse-down together produce the map click events; mouse-down
            // supplies the coordinates that the other two reuse.
            axMap.ClickEvent += new EventHandler(axMap_ClickEvent);

            axMap.DblClick += new EventHandler(axMap_DblClick);
            axMap.MouseDownEvent +=new AxMapXLib.CMapXEvents_MouseDownEventHandler(axMap_MouseDownEvent);
            logger.Debug("MapX created successfuly.");
        }

        private void clearGeofenceLayer()
        {
            // Deletes every circle, polygon and rectangle along with its stored id.
            ClearAllCircles();
            ClearAllPolygons();
            ClearAllRectangles();
        }

        private void createSymbolTheme(Dataset dataSet, string themeName)
        {

            // The layer is opened for read-write access around the theme change and closed again
            // at the end.
            dataSet.Layer.BeginAccess(LayerBeginAccessConstants.miAccessReadWrite);
            dataSet.Themes.Add(ThemeTypeConstants.miThemeIndividualValue, "Symbol", themeName, true);
            Theme symbolTheme = dataSet.Themes[themeName];
            // Recompute is off while the category styles are assigned one by one, then turned back
            // on once all are set.
            symbolTheme.AutoRecompute = false;
            foreach (IndividualValueCategory c in symbolTheme.ThemeProperties.IndividualValueCategories)
            {
                // Each category value is parsed as a symbol hash from getSymbolHash and turned
                // back into a style. A value that is not an integer makes int.Parse throw.
                c.Style = getStyle(int.Parse(c.Value));
            }
            symbolTheme.Legend.Visible = false;
            symbolTheme.AutoRecompute = true;
            dataSet.Layer.EndAccess(LayerEndAccessConstants.miAccessEnd);
        }


        private void createSymbols()
        {
            // The symbol name dictionaries are filled by loadCustomSymbols only when the MapX
            // directory is found, so this must run after it. If they were never filled,
            // createCustomSymbols is handed null and gives the base style alone.
            defaultSymbols = createCustomSymbols(defaultSymbolNames);
            activeSymbols = createCustomSymbols(activeSymbolNames);
            pasiveSymbols = createCustomSymbols(pasiveSymbolNames);
            defaultSmallSymbols = createCustomSymbols(defaultSmallSymbolNames);
            activeSmallSymbols = createCustomSymbols(activeSmallSymbolNames);
            pasiveSmallSymbols = createCustomSymbols(pasiveSmallSymbolNames);
        }

        private Dictionary<Symbol, Style> createCustomSymbols(Dictionary<Symbol, String> symbolNames)
        {
            Dictionary<Symbol, Style> symbols = new Dictionary<Symbol, Style>();
            // The base bitmap style is stored under Symbol.None without a bitmap name. Every
            // other symbol gets a clone carrying its own bitmap name.
            Style style = new StyleClass();
            style.SymbolType = SymbolTypeConstants.miSymbolTypeBitmap;
            style.SymbolBitmapTransparent = true;
            style.SymbolBitmapSize = 12;
            symbols[Symbol.None] = style;
            if (symbolNames == null) return symbols;

            foreach (Symbol s in symbolNames.Keys)
            {
                // Each new style is cloned from the previous one, so the bitmap type, transparency
                // and size 12 carry over while only the name changes. The base entry under
                // Symbol.None keeps no name.
                style= style.Clone();
                style.SymbolBitmapName = symbolNames[s];
                symbols[s] = style;
            }
            return symbols;
        }

        private Dictionary<Symbol, Style> getSymbols(SymbolSet symbolSet)
        {
            switch (symbolSet)
            {
                case SymbolSet.Default:
                    return defaultSymbols;
                case SymbolSet.Active:
                    return activeSymbols;
                case SymbolSet.Pasive:
                    return pasiveSymbols;
                case SymbolSet.DefaultSmall:
                    return defaultSmallSymbols;
                case SymbolSet.ActiveSmall:
                    return activeSmallSymbols;
                case SymbolSet.PasiveSmall:
                    return pasiveSmallSymbols;
                default:
                    // An unlisted set gives null, and getStyle then throws on the null dictionary.
                    return null;
            }
        }

        private Style getStyle(Symbol symbol, SymbolSet symbolSet)
        {
            Dictionary<Symbol, Style> symbols = getSymbols(symbolSet);
            // A symbol that has no entry in the set makes the indexer throw KeyNotFoundException.
            // For example, when the name dictionaries were never loaded, only Symbol.None can be
            // found.
            return symbols[symbol];
        }


        /// <summary>
        /// Returns symbol style from given symbol hash.
        /// </summary>
        private Style getStyle(int symbolHash)
        {
            // Inverse of getSymbolHash: hash 205 gives set 2 and symbol 5, because 205 / 100 = 2
            // and 205 % 100 = 5.
            SymbolSet symbolSet = (SymbolSet)(symbolHash / 100);
            Symbol symbol = (Symbol)(symbolHash % 100);
            return getStyle(symbol, symbolSet);
        }

        /// <summary>
        /// Creates hash code of the symbol with specified symbol set.
        /// </summary>
        private int getSymbolHash(Symbol symbol, SymbolSet symbolSet)
        {
            // Packs the set into the hundreds and the symbol into the units, so the packing stays
            // reversible only while symbol values are below 100.
            return ((int)symbolSet * 100) + (int)symbol;
        }

        private string getMapXProgramDir()
        {
            string regKeyPath = string.Empty;
            try
            {
                // Registry.GetValue returns null when the key is missing, which becomes an empty
                // string here, and returns the "" default when only the value is missing. A
                // SecurityException is logged and gives null, and the caller treats null and empty
                // alike.
                regKeyPath = Registry.LocalMachine.Name + "\\SOFTWARE\\MapInfo\\MapX\\5.0\\";
                Object obj = Registry.GetValue(regKeyPath, "ProgramDir", "");
                return obj != null ? obj.ToString() : string.Empty;
            }
            catch (System.Security.SecurityException)
            {
                logger.Error("Cannot read registry: " + regKeyPath);
            }
            return null;
        }

        private bool loadCustomSymbols()
        {
            bool result = false;

            string mapInfoCustomSymbolsDirectory = getMapXProgramDir();
            if (!String.IsNullOrEmpty(mapInfoCustomSymbolsDirectory))
            {
                // Converted bitmaps are written into the CUSTSYMB folder under the MapX program
                // directory, at a picture size of 16.
                mapInfoCustomSymbolsDirectory = System.IO.Path.Combine(mapInfoCustomSymbolsDirectory, "CUSTSYMB");
                logger.Debug("Loading MapInfo symbols from: " + mapInfoCustomSymbolsDirectory);
                long pictureSize = 16;

                // Each call passes a name format. The active and passive sets use the ACTIVE_ and
                // PASIVE_ prefixes, while both default sets use the bare name.
                defaultSymbolNames = MapUtils.ConvertPictures(MapUtils.SymbolNames,
                    MapUtils.DefaultSymbolsDirectory, mapInfoCustomSymbolsDirectory, pictureSize, "{0}");

                defaultSmallSymbolNames = MapUtils.ConvertPictures(MapUtils.SymbolNamesSmall,
                    MapUtils.DefaultSymbolsDirectory, mapInfoCustomSymbolsDirectory, pictureSize, "{0}");

                activeSymbolNames = MapUtils.ConvertPictures(MapUtils.SymbolNames,
                    System.IO.Path.Combine(MapUtils.DefaultSymbolsDirectory, MapUtils.ActiveSymbolsSubDirectory), mapInfoCustomSymbolsDirectory, pictureSize, 
                    "ACTIVE_{0}");

                activeSmallSymbolNames = MapUtils.ConvertPictures(MapUtils.SymbolNamesSmall,
                    System.IO.Path.Combine(MapUtils.DefaultSymbolsDirectory, MapUtils.ActiveSymbolsSubDirectory), mapInfoCustomSymbolsDirectory, pictureSize,
                    "ACTIVE_{0}");

                pasiveSymbolNames = MapUtils.ConvertPictures(MapUtils.SymbolNames,
                    System.IO.Path.Combine(MapUtils.DefaultSymbolsDirectory, MapUtils.PasiveSymbolsSubDirectory), mapInfoCustomSymbolsDirectory, pictureSize,
                    "PASIVE_{0}");

                pasiveSmallSymbolNames = MapUtils.ConvertPictures(MapUtils.SymbolNamesSmall,
                    System.IO.Path.Combine(MapUtils.DefaultSymbolsDirectory, MapUtils.PasiveSymbolsSubDirectory), mapInfoCustomSymbolsDirectory, pictureSize,
                    "PASIVE_{0}");
            }
            try
            {
                // Refresh makes MapX reread its custom bitmap symbols, so the bitmaps converted
                // above can be named in styles. A failure here is only logged.
                customBitmapSymbols = new BitmapSymbolsClass();
                customBitmapSymbols.Refresh();
            }
            catch (Exception ex)
            {
                logger.Error("LoadCustomSymbols to MapInfo FAILED.", ex);
            }

            logger.Debug("MapInfo custom symbols loaded successfuly.");
            return result;
        }

        private Layer createTempLayer(string layerName)
        {
            Fields fields = new FieldsClass();
            // The single Label string field, up to 254 characters, gives the temporary table a
            // column.
            fields.AddStringField("Label", 254, false);
            LayerInfo linfo = new LayerInfoClass();
            linfo.Type = LayerInfoTypeConstants.miLayerInfoTypeTemp;
            //use temporary table, to make layer transient, i.e. not saved in workspace;
            linfo.AddParameter("Name", layerName);
            linfo.AddParameter("Fields", fields);
            // MemTable storage keeps the layer in memory only.
            linfo.AddParameter("TableStorageType", "MemTable");
            Layer layer = axMap.Layers.Add(linfo, Type.Missing);
            // Labels sit to the top-right of each feature, offset by 3, with no leader line, on an
            // opaque white background, and overlapping labels are allowed.
            layer.LabelProperties.Overlap = true;
            layer.LabelProperties.Position = PositionConstants.miPositionTR;
            layer.LabelProperties.LineType = LineTypeConstants.miLineTypeNone;
            layer.LabelProperties.Offset = 3;
            layer.LabelProperties.Style.TextFontBackColor = (uint)ColorTranslator.ToOle(Color.White);
            layer.LabelProperties.Style.TextFontOpaque = true;
            layer.LabelProperties.Visible = true;
            // AutoLabel shows each feature's key value, which addPushpin fills with the title or
            // the title and details.
            layer.AutoLabel = true;
            return layer;

        }

        private Layer getTempLayer(string layerName)
        {
            Layer layer = null;            
            try
            {
                // Indexing a name that does not exist throws a COMException. It is caught, and the
                // layer is created instead.
                layer = axMap.Layers[layerName];
            }
            catch (System.Runtime.InteropServices.COMException)
            {
            }
            if (layer == null)
            {
                layer = createTempLayer(layerName);
            }
            return layer;
        }

        private void mapUserControl_SelectedGeoSetChaged(object sender, EventArgs e)
        {
            setSelectedGeoSet();
        }

        private void setSelectedGeoSet()
        {
            // An empty selection does nothing. Otherwise the file is loaded by its extension,
            // units are reset and the stored zones are drawn again.
            string geoSet = mapUserControl.SelectedGeoSet;
            if (!String.IsNullOrEmpty(geoSet))
            {
                try
                {
                    enable = true;
                    // The extension test ignores case, so .WOR and .Mws match as well; any other
                    // path is assigned to GeoSet directly.
                    if (geoSet.EndsWith(".wor", true, null))
                    {
                        axMap.LoadMIProWSAndGST(geoSet);
                    }
                    else if (geoSet.EndsWith(".mws", true, null))
                    {
                        axMap.LoadXMLWorkSpace(geoSet);
                    }
                    else
                    {
                        axMap.GeoSet = geoSet;
                    }
                    logger.DebugFormat("Setting new Geoset: {0}, NumericCoordSys.Type = {1}, DisplayCoordSys.Type = {2}", geoSet, axMap.NumericCoordSys.Type, axMap.DisplayCoordSys.Type);

                    // The title is cleared and the kilometre and square-metre units are set again
                    // after loading.
                    axMap.TitleText = String.Empty;
                    axMap.MapUnit = MapXLib.MapUnitConstants.miUnitKilometer;
                    axMap.AreaUnit = MapXLib.AreaUnitConstants.miUnitSquareMeter;                    

                    if (showScaleBar)
                    {
                        addMapScaleLayer();
                    }
                    // Re-adds the stored rectangles, polygons and circles to the newly loaded map
                    // under their existing ids.
                    redrawGeofenceZones();                    
                }
                catch (System.Runtime.InteropServices.COMException ex)
                {
                    //Error: Can't translate from X-Y to Lat-Long
                    if (ex.ErrorCode == 1011)
                    {
                        // Error 1011 is only logged, and the map stays loaded. Every other COM
                        // error is wrapped in an ApplicationException with the original kept as
                        // the inner exception.
                        logger.Error("While setting selected geoset.", ex);
                    }
                    else
                    {
                        throw new ApplicationException(Properties.Resources.LoadingMapFailedExceptionMessage, ex);
                    }
                }
                catch (Exception ex)
                {
                    // Any non-COM failure is wrapped the same way, with the same message.
                    throw new ApplicationException(Properties.Resources.LoadingMapFailedExceptionMessage, ex);
                }
            }
        }
        
        private void createCustomtools()
        {
            // Registers each custom tool number with its tool type and cursor. The zoom and pan
            // tools also get cursors for their modifier-key states.
            axMap.CreateCustomTool(selectorTool, ToolTypeConstants.miToolTypePoint, CursorConstants.miArrowCursor);
            axMap.CreateCustomTool(rectangleGeofenceTool, ToolTypeConstants.miToolTypeMarquee, CursorConstants.miRectSelectCursor);

            axMap.CreateCustomTool(zoomInTool, ToolTypeConstants.miToolTypeMarquee, CursorConstants.miZoomInCursor, CursorConstants.miSelectCursor, CursorConstants.miSelectMinusCursor, false);
            axMap.CreateCustomTool(zoomOutTool, ToolTypeConstants.miToolTypeMarquee, CursorConstants.miZoomOutCursor, CursorConstants.miSelectCursor, CursorConstants.miSelectMinusCursor, false);

            axMap.CreateCustomTool(panTool, ToolTypeConstants.miToolTypePoint, CursorConstants.miPanCursor, CursorConstants.miSelectCursor, CursorConstants.miSelectMinusCursor, false);

            axMap.CreateCustomTool(circleGeofenceTool, ToolTypeConstants.miToolTypeCircle, CursorConstants.miRadiusSelectCursor);
            axMap.CreateCustomTool(polygonGeofenceTool, ToolTypeConstants.miToolTypePolygon, CursorConstants.miPolygonSelectCursor);
        }

        private void axMap_PolyToolUsed(object sender, AxMapXLib.CMapXEvents_PolyToolUsedEvent e)
        {
            //Selects polygon gofence zone
            if (e.toolNum == polygonGeofenceTool &&
                e.flags == 1)
            {
                // Acts only for the polygon tool, when flags equals 1 and at least one point was
                // captured.
                if (((MapXLib.Points)e.points).Count > 0)
                {
                    Collection<IGpsLocation> polygon = new Collection<IGpsLocation>();
                    foreach (MapXLib.Point point in ((MapXLib.Points)e.points))
                    {
                        // GpsLocation takes the latitude (Y) first and then the longitude (X).
                        polygon.Add(new GpsLocation(point.Y, point.X));
                    }
                    // The previous preview is removed before the new one is drawn, so at most one
                    // preview shape exists at a time.
                    clearSelectingZone();
                    // The returned id becomes the preview id, or -1 when the draw failed, in which
                    // case there is nothing for clearSelectingZone to remove.
                    selectingZoneId = DrawPolygon(polygon, false, geofenceLineColor, geofenceLineWidth);
                    OnGeoFencingZoneEvent(new GeoFenceZoneSelectedEventArgs(polygon));
                }
            }
        }

        private void axMap_ToolUsed(object sender, AxMapXLib.CMapXEvents_ToolUsedEvent e)
        {
            //Selects rectangle gofence zone
            if (e.toolNum == rectangleGeofenceTool)
            {
                // A drag with zero width or zero height is ignored, so a plain click draws no
                // rectangle.
                if (e.x1 != e.x2 && e.y1 != e.y2)
                {
                    clearSelectingZone();
                    // The drag direction does not matter: DrawRectangle builds all four corners
                    // from the two x and two y values, so either pair of opposite corners yields
                    // the same ring.
                    selectingZoneId = DrawRectangle(e.x1, e.y1, e.x2, e.y2, false, geofenceLineColor, geofenceLineWidth);
                    OnGeoFencingZoneEvent(new GeoFenceZoneSelectedEventArgs(new GpsLocation(e.y1, e.x1), new GpsLocation(e.y2, e.x2)));
                }
            }
            //Selects circle gofence zone
            else if (e.toolNum == circleGeofenceTool)
            {
                // A zero radius, such as a click without a drag, is ignored.
                if (e.distance > 0)
                {
                    clearSelectingZone();
                    selectingZoneId = DrawCircle(e.x1, e.y1, e.distance, false, geofenceLineColor, geofenceLineWidth);
                    OnGeoFencingZoneEvent(new GeoFenceZoneSelectedEventArgs(new GpsLocation(e.y1, e.x1), e.distance));
                }
            }
            //Tools without defined behaviour
            else if (e.toolNum == defaultPanTool)
            {
                // With Shift or Ctrl held, the control's default pan is blocked; otherwise the pan
                // is allowed to proceed.
                if (e.shift || e.ctrl)
                {
                    e.enableDefault = false;
                }
                else
                {
                    e.enableDefault = true;
                }                
             }
             //Zoom in
            else if (e.toolNum == zoomInTool)
            {
                if (e.shift || e.ctrl)
                {
                    e.enableDefault = false;
                }
                else
                {
                    e.enableDefault = true;
                    // Besides leaving the default enabled, the view is zoomed explicitly by the
                    // distance-based zoom overload.
                    zoom(e.distance, e.x1, e.y1, e.x2, e.y2, true);
                }
            }
            //Zoom out
            else if (e.toolNum == zoomOutTool)
            {
                if (e.shift || e.ctrl)
                {
                    e.enableDefault = false;
                }
                else
                {
                    e.enableDefault = true;
                    zoom(e.distance, e.x1, e.y1, e.x2, e.y2, false);
                }
            }
        }

        private void clearSelectingZone()
        {
            // Uses selectingZoneType to find the dictionary that holds the preview. The id is
            // reset to -1 even when nothing was cleared.
            if (selectingZoneId != -1)
            {
                switch (selectingZoneType)
                {
                    case GeoFenceZoneType.Square:
                        ClearRectangle(selectingZoneId);
                        break;
                    case GeoFenceZoneType.Circle:
                        ClearCircle(selectingZoneId);
                        break;
                    case GeoFenceZoneType.Polygon:
                        ClearPolygon(selectingZoneId);
                        break;
                }
            }
            selectingZoneId = -1;
        }

        private void zoom(double distance, double x1, double y1, double x2, double y2, bool zoomIn)
        {
            double newZoom;
            double newCenterX;
            double newCenterY;

            // When distance is 0, the width changes by half. For Zoom 10, zooming in gives 10 - 5
            // = 5 and zooming out gives 10 + 5 = 15, centred on the clicked point.
            int zoomFactor = zoomIn ? -1 : 1;
            if (distance == 0)
            {
                newZoom = axMap.Zoom + zoomFactor * (axMap.Zoom / 2);
                newCenterX = x1;
                newCenterY = y1;
            }
            else
            {
                // A marquee zoom-in takes the dragged width as the new zoom. Zooming out scales
                // the zoom by Zoom / distance, so Zoom 10 with distance 5 gives 20.
                newZoom = zoomIn ? distance : axMap.Zoom * (axMap.Zoom / distance);
                // Max minus half the span is the midpoint. For x values 10 and 12 this is 12 - 1 =
                // 11.
                newCenterX = Math.Max(x1, x2) - Math.Abs(x1 - x2) / 2;
                newCenterY = Math.Max(y1, y2) - Math.Abs(y1 - y2) / 2;
            }            
            axMap.ZoomTo(newZoom, newCenterX, newCenterY);
        }

        private void zoom(MapXLib.Layer layer)
        {
            zoom(layer.Bounds);
        }

        private void zoom(MapXLib.Rectangle bounds)
        {
            zoom(bounds.XMin, bounds.YMin, bounds.XMax, bounds.YMax);
        }

        private void zoom(double xMin, double yMin, double xMax, double yMax)
        {
            // Bounds of all zeros are skipped and the view is left unchanged.
            if (!(xMin == 0 && xMax == 0 && yMin == 0 && yMax == 0))
            {
                // hDist is the north-south distance along the middle longitude, and wDist the
                // east-west distance along the middle latitude, both in map units.
                double hDist = axMap.Distance(xMax - (xMax - xMin) / 2, yMin, xMax - (xMax - xMin) / 2, yMax);
                double wDist = axMap.Distance(xMin, yMax - (yMax - yMin) / 2, xMax, yMax - (yMax - yMin) / 2);

                // Converts the needed height into the width that the window's aspect ratio
                // requires. For example, hDist 10 in an 800 by 400 window needs a width of 20.
                double dWidth = (hDist * axMap.Width) / axMap.Height;

                // Adds a 10% margin to both widths. Continuing the example, 20 becomes 22, and a
                // wDist of 15 becomes 16.5, so a zoom of 22 is chosen.
                dWidth = dWidth + (dWidth / 10);
                wDist = wDist + (wDist / 10);

                double dZoomValue = Math.Max(dWidth, wDist);

                // When both widths are 0, as for a single point, a width of 2.0 is used, centred
                // on the middle of the box.
                axMap.ZoomTo(dZoomValue > 0 ? dZoomValue : 2.0, xMax - (xMax - xMin) / 2,
                                        yMax - (yMax - yMin) / 2);
            }
        }

        /// <summary>
        /// Creates user defined drawing layer.
        /// </summary>
        private Layer createUserDrawLayer(string layerName)
        {
            // The control asks for the drawing of a user-draw layer through the DrawUserLayer
            // event that initialise subscribes to.
            LayerInfo linfo = new LayerInfoClass();
            linfo.Type = LayerInfoTypeConstants.miLayerInfoTypeUserDraw;
            linfo.AddParameter("Name", layerName);
            Layer layer = axMap.Layers.Add(linfo, Type.Missing);
            return layer;
        }

        private void addMapScaleLayer()
        {
            Layer layer = createUserDrawLayer("MapScale");
        }

        private void axMap_DrawUserLayer(object sender, AxMapXLib.CMapXEvents_DrawUserLayerEvent e)
        {
        }

        /// <summary>
        /// Redraws user defined Geofence Zones form temp layer
        /// </summary>
        private void redrawGeofenceZones()
        {
            // Each dictionary is copied before its ClearAll call, because ClearAll empties the
            // dictionary; the features are then added again under their old ids.
            Layer layer = geofenceLayer;

            MapFeature feature;

            Dictionary<int, MapFeature> rectanglesCopy = new Dictionary<int, MapFeature>(rectangles);
            ClearAllRectangles();
            foreach (int id in rectanglesCopy.Keys)
            {
                feature= rectanglesCopy[id];                
                feature.AddToMapLayer(axMap, layer);
                rectangles.Add(id, feature);
            }

            Dictionary<int, MapFeature> polygonsCopy = new Dictionary<int, MapFeature>(polygons);
            ClearAllPolygons();
            foreach (int id in polygonsCopy.Keys)
            {
                feature = polygonsCopy[id];
                feature.AddToMapLayer(axMap, layer);
                polygons.Add(id, feature);
            }

            Dictionary<int, MapFeature> circlesCopy = new Dictionary<int, MapFeature>(circles);
            ClearAllCircles();
            foreach (int id in circlesCopy.Keys)
            {
                feature = circlesCopy[id];
                feature.AddToMapLayer(axMap, layer);
                circles.Add(id, feature);
            }
        }

        private List<Feature> addPushpin(Pushpin pushpin)
        {
            List<Feature> features = new List<Feature>(2);
            Layer layer = pushpinsLayer;            
            Feature pushpinFeature = new FeatureClass();            
            // The standalone feature is attached to the map before its type, point and style are
            // set.
            pushpinFeature.Attach(axMap.GetOcx());
            pushpinFeature.Type = FeatureTypeConstants.miFeatureTypeSymbol;
            MapXLib.Point point = new PointClass();
            point.Set(pushpin.Location.Long, pushpin.Location.Lat);
            pushpinFeature.Point = point;
            // The style comes from the pin's symbol and symbol set, so getStyle's lookup failures
            // apply to pins as well.
            pushpinFeature.Style = getStyle(pushpin.Symbol, pushpin.SymbolSet);
            // Only the Name and Balloon states set a label. Any other state leaves
            // KeyValue unset, so no label is shown.
            if (pushpin.BalloonState == BalloonState.Name)
            {
                pushpinFeature.KeyValue = pushpin.Title;
            }
            else if (pushpin.BalloonState == BalloonState.Balloon)
            {
                pushpinFeature.KeyValue = pushpin.Title + "\n" + pushpin.Details;
            }
            // AddFeature returns the feature as stored in the layer, and that returned feature is
            // the one later deleted by clearFeatures.
            Feature mapFeature = layer.AddFeature(pushpinFeature, Type.Missing);
            features.Add(mapFeature);
            return features;
        }

        private void removeLayer(string layerName)
        {
            try
            {
                // Any failure, such as the layer not being present, is ignored.
                axMap.Layers.Remove(layerName);
            }
            catch
            {
            }
        }

        #endregion

        private void axMap_Error(object sender, AxMapXLib.CMapXEvents_ErrorEvent e)
        {
            // Every control error is logged with its description, number, scode and source.
            logger.ErrorFormat("Error in MapX. Description: {0}, Number: {1}, Scode: {2}, Source: {3}",
                e.description, e.number, e.scode, e.source);
            if (e.number == 1011)
            {
                // For error 1011, the control's own display of the error is cancelled.
                e.cancelDisplay = true;
            }
        }

        private bool centerMapOptimized(double longitude, double latitude)
        {
            float lon = 0;
            float lat = 0;
            // Converts the map position to screen pixels so it can be compared with the control's
            // size.
            axMap.ConvertCoord(ref lon, ref lat, ref longitude, ref latitude, ConversionConstants.miMapToScreen);
            // Recentres only when the point lies within the margin of an edge or outside the view.
            // For example, with a margin of 20 and a width of 800, an x of 790 exceeds 780 and
            // recentres. The return value tells whether the map moved.
            if (lon < OptimizedMapCenteringMargin || lat < OptimizedMapCenteringMargin || lon > axMap.Bounds.Width - OptimizedMapCenteringMargin || lat > axMap.Bounds.Height - OptimizedMapCenteringMargin)
            {
                axMap.CenterX = longitude;
                axMap.CenterY = latitude;
                return true;
            }
            else
            {
                return false;
            }
        }

        private void clearFeatures(List<Feature> features)
        {
            foreach (Feature feature in features)
            {
                try
                {
                    // Each delete is tried on its own, and failures are ignored so the remaining
                    // features are still removed.
                    pushpinsLayer.DeleteFeature(feature);
                }
                catch
                {
                }
            }
        }
    }
}
