/*
 * Wraps an ActiveX map view (DalraraMapView) as an InterMapBase map: the first read of MapControl
 * creates a MapControl, picks which map it shows and calls initialise, which loads that map and
 * subscribes the click handlers. Zones, roads and polylines become line objects on acetate layers
 * that GetLayer finds or creates by name, and pushpins become point and text objects. Every drawn
 * object is kept in a per-kind dictionary keyed by the id its layer returns, which is how the
 * Clear methods find it again. Geofence capture mode adds mouse and key handlers that gather
 * points into the selecting fields and then draw the zone and raise OnGeoFencingZoneEvent. Static
 * counters and the shared createdControls list match the n-th control of the process with entry n
 * of DalraraConfig.Default.SelectedDalraraMaps, and Close writes that array back. Nearly every
 * change ends with axDalrara.Redraw unless suppressMapRedrawing is set.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Drawing;
using System.IO;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using System.Globalization;
using System.Reflection;

using Jalterex.Gps;
using Jalterex.Mapping.DalraraVersionProxy;
using Jalterex.Windows.Forms;

using EvriDex;
using AxEvriDex;
using log4net;
using _DDalraraMapViewEvents_MouseDownEventHandler = AxEvriDex._DDalraraMapViewEvents_MouseDownEventHandler;

namespace Jalterex.Mapping.Dalrara
{
    /// <summary>
    /// .NET interface to Dalrara map-ax map component (dalrara).
    /// This class is not thread safe.
    /// </summary>
    public class DalraraMap : InterMapBase
    {
        /// <summary>
        /// Prefix used by ID and Name, giving for example "Dalrara (name of the loaded map)" from
        /// Name.
        /// </summary>
        private static String MAP_NAME = "Dalrara";
        /// <summary>
        /// Counts map controls created by any instance and is the position read from
        /// SelectedDalraraMaps for the next control. It is kept apart from instancesCreated because an
        /// instance gets a control only when MapControl is first read.
        /// </summary>
        private static Int32 mapsCreated = 0;
        /// <summary>
        /// Counts DalraraMap objects, not controls; each object takes its instanceIndex from it in
        /// a field initializer, even if it never creates a control. The static createdControls list
        /// below holds every control from every instance, in creation order, for Close.
        /// </summary>
        private static Int32 instancesCreated = 0;
        // static and instance fields
        private static List<MapControl> createdControls = new List<MapControl>(2);

        // instance fields
        private DalraraMapView axDalrara;
        /// <summary>
        /// Wraps axDalrara.Map and serves layers, extent and pixel-to-map conversion for the rest
        /// of the class. It is only set in initialise after the map has loaded, so after a failed
        /// load axDalrara is set but this stays null.
        /// </summary>
        private Jalterex.Mapping.DalraraVersionProxy.DalraraMap dalraraMap;
        /// <summary>
        /// Becomes true in initialise only after the map has loaded and the handlers are
        /// subscribed; the public setter can change it afterwards.
        /// </summary>
        private bool enabled;
        /// <summary>
        /// Per-kind records of drawn shapes, keyed by the id returned by the layer's Add. Circles,
        /// polygons, roads and polylines are all drawn on LineLayer by drawPolyline, so the
        /// dictionary an id sits in is what says which kind it is; rectangles go on the GeoFence
        /// layer.
        /// </summary>
        private Dictionary<Int32, ILineObject> circles = new Dictionary<Int32, ILineObject>();
        private Dictionary<Int32, ILineObject> rectangles = new Dictionary<Int32, ILineObject>();
        private Dictionary<Int32, ILineObject> polygons = new Dictionary<Int32, ILineObject>();
        private Dictionary<Int32, Pushpin> pushpins = new Dictionary<Int32, Pushpin>();
        private Dictionary<Int32, ILineObject> polylines = new Dictionary<Int32, ILineObject>();
        private Dictionary<Int32, ILineObject> roads = new Dictionary<Int32, ILineObject>();
        /// <summary>
        /// Points picked in capture mode. For squares and circles it cycles 0, 1, 2; for polygons
        /// it is the number of vertices in selectingPolygon and drops back to 0 when a double-click
        /// finishes the shape.
        /// </summary>
        private Int32 pointSet = 0;
        /// <summary>
        /// Id of the zone drawn for the capture in progress, or -1 when none is drawn;
        /// clearSelectingZone uses it with selectingZoneType to find the dictionary.
        /// </summary>
        private Int32 selectingZoneId = -1;
        /// <summary>
        /// Tool that was active before capture mode, saved by EnterGeoFencingCaptureMode and
        /// restored by ExitGeoFencingCaptureMode.
        /// </summary>
        private Int32 currentTool;
        /// <summary>
        /// Incremented before use, so pushpin ids start at 1; ClearPushpins sets it back to 0.
        /// </summary>
        private Int32 lastPushpinId = 0; 
        private MapControl   mapControl;
        /// <summary>
        /// Map names cached from DalraraUtils.GetDalraraMapsNames; whichever of Name or MapControl
        /// runs first fills it.
        /// </summary>
        private String[] availableMaps;

        private GeoFenceZoneType selectingZoneType;
        private Collection<IGpsLocation> selectingPolygon;
        private IPointObject selectingPoint1;
        private IPointObject selectingPoint2;
        /// <summary>
        /// True while the GeoFenceMarkers layer holds a marker. In polygon mode, a click that comes
        /// with this set and pointSet at 0 (after a double-click finished a shape) starts over
        /// instead of adding a vertex.
        /// </summary>
        private bool selectingMarkersPainted;

        /// <summary>
        /// Six symbol sets built by createSymbols in initialise and chosen by getSymbols from a
        /// pushpin's SymbolSet.
        /// </summary>
        private Dictionary<Symbol, IRasterMarkerSymbol> defaultSymbols;
        private Dictionary<Symbol, IRasterMarkerSymbol> activeSymbols;
        private Dictionary<Symbol, IRasterMarkerSymbol> pasiveSymbols;
        private Dictionary<Symbol, IRasterMarkerSymbol> defaultSmallSymbols;
        private Dictionary<Symbol, IRasterMarkerSymbol> activeSmallSymbols;
        private Dictionary<Symbol, IRasterMarkerSymbol> pasiveSmallSymbols;

        /// <summary>
        /// While true, drawing methods change layers and extent but skip Redraw; setting it back to
        /// false does one Redraw.
        /// </summary>
        private bool suppressMapRedrawing;

        /// <summary>
        /// Zero-based position of this object among all DalraraMap objects of the process.
        /// </summary>
        private Int32 instanceIndex = instancesCreated++;

        private static readonly ILog log = LogManager.GetLogger(
            System.Reflection.Assembly.GetEntryAssembly(),
            System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// Line style stored by EnterGeoFencingCaptureMode and used for both the in-progress
        /// outline and the finished zone.
        /// </summary>
        private Color geofenceLineColor;
        private int geofenceLineWidth;

        /// <summary>
        /// .ctor.
        /// </summary>
        public DalraraMap()
        {
        }

        private void initialise(DalraraMapView axDalrara)
        {
            if (axDalrara != null)
            {
                // Assigned before the load is tried, so even a failed load leaves axDalrara set.
                this.axDalrara = axDalrara;
                createSymbols();
                String mapName = String.Empty;
                try
                {
                    mapName = this.mapControl.SelectedMapName;
                    axDalrara.LoadMapByName(mapName);
                    axDalrara.Map.AutodeleteFiles = 2;
                    dalraraMap = new Jalterex.Mapping.DalraraVersionProxy.DalraraMap(axDalrara.Map);
                }
                catch (Exception e)
                {
                    log.Error("While loading Dalrara map: " + mapName, e);
                    return;
                }
                axDalrara.Map.Copyright = "DalraraAx (C) Komtera, TAVL.NET (C) Jalterex UAB 2005";
                // The click-forwarding handler stays subscribed for the life of the view; capture
                // mode adds axDalrara_MouseDownEvent beside it, so during capture both handlers
                // see each click.
                axDalrara.MouseDownEvent += new _DDalraraMapViewEvents_MouseDownEventHandler(this.axDalrara_MouseDownEvent_Select);
                axDalrara.MouseDoubleClick += new EventHandler<MouseEventArgs>(axDalrara_MouseDoubleClick);
                enabled = true;
            }
        }

        #region InterMapBase implemented properties

        /// <summary>
        /// Map identifier.
        /// </summary>
        public override string ID
        {
            get
            {
                // Numbered from 1, e.g. instanceIndex 0 gives "Dalrara1".
                return String.Format(CultureInfo.InvariantCulture, "{0}{1}", MAP_NAME, instanceIndex+1);
            }
        }

        /// <summary>
        /// Map name.
        /// </summary>
        public override string Name
        {
            get
            {
                // Name can be read before any control exists, so it loads the map list itself if
                // needed.
                if (null == availableMaps)
                {
                    availableMaps = DalraraUtils.GetDalraraMapsNames();
                }
                String mapName = String.Empty;
                // Once a control exists, its current selection decides the name.
                if (null != mapControl)
                {
                    mapName = mapControl.SelectedMapName;
                }
                else
                {
                    int mapIndex;
                    // Without a control, the index comes from the saved configuration at
                    // instanceIndex, or is instanceIndex itself when no entry exists. With no
                    // configuration and instanceIndex 2 the index is 2; with a saved array [3, 1]
                    // and instanceIndex 1 it is 1. MapControl reads the same array at mapsCreated
                    // instead of instanceIndex.
                    if (DalraraConfig.Default.SelectedDalraraMaps == null || DalraraConfig.Default.SelectedDalraraMaps.Length <= instanceIndex)
                    {
                        mapIndex = instanceIndex;
                    }
                    else
                    {
                        mapIndex = DalraraConfig.Default.SelectedDalraraMaps[instanceIndex];
                    }
                    if (availableMaps != null)
                    {
                        if (availableMaps.Length > 0)
                        {
                            // An index of 0, a negative index or one past the end all give the
                            // first map: with five maps, index 7 gives availableMaps[0]. When the
                            // list is null or empty the name stays empty.
                            if ((availableMaps.Length > mapIndex) && (mapIndex > 0))
                            {
                                mapName = availableMaps[mapIndex];
                            }
                            else
                            {
                                mapName = availableMaps[0];
                            }
                        }
                    }
                }
                // With no map name found, only the prefix is returned.
                if (!String.IsNullOrEmpty(mapName))
                {
                    return String.Format(CultureInfo.InvariantCulture, "{0} ({1})", MAP_NAME, mapName);
                }
                else
                {
                    return MAP_NAME;
                }
            }
        }

        /// <summary>
        /// Indicates whether the map component is supported by the operating system (available).
        /// </summary>
        public override Boolean Available
        {
            get
            {
                // Checks whether the ActiveX class is registered under this ProgID; no instance is
                // created.
                Type dalraraType = Type.GetTypeFromProgID("Dalrara.DalraraMapViewCtrl.1");
                if (null != dalraraType)
                {
                    return true;
                }
                return false;
            }
        }

        /// <summary>
        /// Indicates whether the map component is available and configured.
        /// </summary>
        public override Boolean Enabled
        {
            get
            {
                return enabled;
            }
            set
            {
                enabled = value;
            }
        }

        /// <summary>
        /// Indicates whether the map component is visible.
        /// </summary>
        public override Boolean Visible
        {
            get
            {
                // False before MapControl has been read, since no control exists yet.
                return (null != mapControl && mapControl.Visible);
            }
        }

        /// <summary>
        /// Map user interface control.
        /// </summary>
        public override Control MapControl
        {
            get
            {
                // The control is created once per instance, on the first read.
                if (null == mapControl)
                {
                    if (null == availableMaps)
                    {
                        availableMaps = DalraraUtils.GetDalraraMapsNames();
                    }
                    Int32 mapIndex = 0;
                    // The index is the saved entry at position mapsCreated if the array is long
                    // enough; otherwise mapsCreated itself if that many maps exist, else 0. With
                    // no saved array and three maps, the third control gets index 2 and a fifth
                    // control gets 0.
                    if (DalraraConfig.Default.SelectedDalraraMaps == null || DalraraConfig.Default.SelectedDalraraMaps.Length <= mapsCreated)
                    {
                        if (availableMaps != null && availableMaps.Length > mapsCreated)
                        {
                            mapIndex = mapsCreated;
                        }
                    }
                    else
                    {
                        mapIndex = DalraraConfig.Default.SelectedDalraraMaps[mapsCreated];
                    }
                    // The counter and createdControls are updated even if initialise then fails to
                    // load the map, so position n in the list always belongs to the n-th control.
                    mapControl = new MapControl(availableMaps, mapIndex);
                    mapControl.SelectedMapChangedEvent += new SelectedMapChangedHandler(this.mapControl_SelectedMapChanged);
                    mapsCreated++;
                    createdControls.Add(mapControl);

                    // Runs last because initialise reads mapControl.SelectedMapName, which needs
                    // the field assigned above.
                    initialise(mapControl.axDalraraControl);
                }
                return mapControl;
            }
        }

        /// <summary>
        /// Map icon.
        /// </summary>
        public override Icon MapIcon
        {
            get
            {
                return Properties.Resources.DalraraIcon;
            }
        }

        #endregion

        #region InterMapBase implemented methods

        /// <summary>
        /// Indicates whether the map component has priting support.
        /// </summary>
        public override bool SupportsPrinting
        {
            get
            {
                // Always false here, and Print always throws NotImplementedException, so callers
                // should check this before printing.
                return false;
            }
        }

        /// <summary>
        /// Print map.
        /// </summary>
        /// <param name="title">Printing job title</param>
        public override void Print(String title)
        {
            throw new NotImplementedException(Properties.Resources.NotImplementedExceptionMessage);
        }

        /// <summary>
        /// Gets a value indicating whether map redrawing is suppressed.
        /// </summary>
        public override bool SuppressMapRedrawing
        {
            get
            {
                return this.suppressMapRedrawing;
            }
            set
            {
                // Needs an initialised view: axDalrara is only set by initialise, which runs when
                // MapControl is first read.
                this.suppressMapRedrawing = value;
                if (!this.suppressMapRedrawing)
                {
                    axDalrara.Redraw();
                }
            }
        }


        /// <summary>
        /// Perform plugin-dependent instance release operations.
        /// </summary>
        public override void Close()
        {
            // Saves the selected map of every control created in this process, in creation order,
            // including controls of other instances. The shared createdControls list follows the
            // same order in which mapsCreated reads DalraraConfig.Default.SelectedDalraraMaps, so entry
            // n written here is read back for the n-th control next time.
            int[] selectedDalraraMaps = new int[createdControls.Count];
            // Entry i of the array is the SelectedMapIndex of the i-th created control, matching
            // the positions that MapControl reads at mapsCreated.
            int i = 0;
            foreach (MapControl mapControl in createdControls)
            {
                selectedDalraraMaps[i] = mapControl.SelectedMapIndex;
                i++;
            }
            DalraraConfig.Default.SelectedDalraraMaps = selectedDalraraMaps;
        }

        /// <summary>
        /// Perform plugin-dependent operations necessary when it's visible.
        /// </summary>
        public override void Shown()
        {
            // Does nothing until a view exists; otherwise shows the whole map.
            if (null != axDalrara)
            {
                axDalrara.ZoomToFullExtent();
                if (!suppressMapRedrawing)
                {
                    axDalrara.Redraw();
                }
            }
        }

        /// <summary>
        /// Calculates track length.
        /// </summary>
        /// <param name="track">Track</param>
        /// <returns>Track length in km</returns>
        public override double CalcTrackLength(ICollection<IGpsLocation> track)
        {
            throw new NotImplementedException(Properties.Resources.NotImplementedExceptionMessage);
        }

        /// <summary>
        /// Get list of available maps in Dalrara
        /// </summary>
        /// <returns>Array of map files found in Dalrara directory</returns>
        public static String[] GetDalraraMapsDirs(String dir)
        {
            // Returns full paths of the .mln files directly in dir; Directory.GetFiles does not
            // search subdirectories with this overload.
            return Directory.GetFiles(dir, "*.mln");
        }

        /// <summary>
        /// Get list of available maps in Dalrara
        /// </summary>
        /// <returns>Array of map files found in Dalrara directory</returns>
        public static String[] GetDalraraMapsDirs()
        {
            return Directory.GetFiles(DalraraUtils.DalraraDirectory, "*.mln");
        }

        public static String[] GetDalraraMapsNames()
        {
            // Each path is replaced in place by the map's title, so the result lines up index by
            // index with the files found.
            String[] files = Directory.GetFiles(DalraraUtils.DalraraDirectory, "*.mln");
            String line = String.Empty;
            String title = "Title=";
            for (int i = 0; i < files.Length; i++)
            {
                // Encoding.Default is used unless a byte order mark says otherwise, since the
                // third argument turns on detection.
                using (StreamReader r = new StreamReader(files[i], Encoding.Default, true))
                {
                    while ((line = r.ReadLine()) != null)
                    {
                        // Every line containing "Title=" counts, so the last such line in a file
                        // wins, and a file without one keeps its full path. The value is the text
                        // after the first six characters, which is the title when the line starts
                        // with "Title=": "Title=City" gives "City".
                        if (line.Contains(title))
                        {
                            line = line.Substring(title.Length);
                            files[i] = line;
                        }
                    }
                }
            }
            return files;
        }

        /// <summary>
        /// Loads a map in Dalrara Ax.
        /// </summary>
        /// <param name="name">Map name</param>
        public void LoadMap(String name)
        {
            // A failed or throwing load is logged and not rethrown; the method then still moves
            // the control's selection to this name and zooms to full extent.
            Boolean mapLoaded = false;
            try
            {
                mapLoaded = axDalrara.LoadMapByName(name);
                if (mapLoaded)
                {
                    log.Info("AxDalrara loaded map:" + name);
                }
                else
                {
                    log.Error("AxDalrara: error loading map:" + name);
                }
            }
            catch (Exception exc)
            {
                log.Error("AxDalrara load map error:", exc);
            }
            // Only assigns when the control shows a different name.
            if (!mapControl.SelectedMapName.Equals(name))
            {
                mapControl.SelectedMapName = name;
            }
            axDalrara.ZoomToFullExtent();
            if (!suppressMapRedrawing)
            {
                axDalrara.Redraw();
            }
        }

        /// <summary>
        /// Retrieves or creates new layer by name.
        /// </summary>
        /// <param name="name">Layer name</param>
        /// <returns>Layer by name, or created and added</returns>
        protected ILayer GetLayer(String name)
        {
            // Every named layer property calls this, so a layer exists from the first time it is
            // used. A Find result above zero is taken as the index of an existing layer; zero or
            // below makes a new acetate layer.
            Int32 layerIndex = 0;
            ILayer layer = null;
            if ((layerIndex = dalraraMap.Layers.Find(name)) <= 0)
            {
                layer = dalraraMap.Layers.CreateAcetateLayer();
                layer.Name = name;
                layer.Visible = true;
                layer.Dynamic = true;
                layer.Working = false;
                dalraraMap.Layers.Add(layer);
                // Placement on creation: Pushpins and ObjInfo go to the top and LineLayer to the
                // bottom, so pushpins draw above lines and zones. Layers made later can change
                // this order.
                if (name.Equals("Pushpins"))
                {
                    dalraraMap.Layers.MoveToTop(dalraraMap.Layers.Find("Pushpins"));
                }
                if (name.Equals("ObjInfo"))
                {
                    dalraraMap.Layers.MoveToTop(dalraraMap.Layers.Find("ObjInfo"));
                }
                if (name.Equals("LineLayer"))
                {
                    dalraraMap.Layers.MoveToBottom(dalraraMap.Layers.Find("LineLayer"));
                }
            }
            else
            {
                layer = (ILayer)dalraraMap.Layers[layerIndex];
            }
            return layer;
        }

        /// <summary>
        /// Clears all GPS objects.
        /// </summary>
        public override void ClearGPSLayer()
        {
        }

        public void ClearGPSLayer(String layerName)
        {
            Int32 layerIndex = 0;
            // Clears the layer only if it exists; Redraw is still done either way unless
            // suppressed.
            if ((layerIndex = dalraraMap.Layers.Find(layerName)) > 0)
            {
                ILayer layer = (ILayer)dalraraMap.Layers[layerIndex];
                layer.Clear();
            }
            if (!suppressMapRedrawing)
            {
                axDalrara.Redraw();
            }
        }

        private Dictionary<Symbol, IRasterMarkerSymbol> getSymbols(SymbolSet symbolSet)
        {
            // redrawPushpins indexes the returned dictionary directly, so a pushpin's SymbolSet
            // must be one of these six.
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
                    return null;
            }
        }

        #region Zoom & center

        private void centerMapAt(Double x, Double y)
        {
            // Moves the extent so (x, y) is at its centre while keeping its size. With X 10..20, Y
            // 50..60 and a target of (17, 52), the centre is (15, 55), the offset is (2, -3), and
            // the new extent is X 12..22, Y 47..57.
            IEnvelope mapExtent = dalraraMap.Extent;

            // map center in its coordinates
            Double mapCenterX = (mapExtent.Xmax + mapExtent.Xmin) / 2;
            Double mapCenterY = (mapExtent.Ymax + mapExtent.Ymin) / 2;

            // offset needed to center map
            Double offsetX = x - mapCenterX;
            Double offsetY = y - mapCenterY;

            // change map extent by offset
            mapExtent.Xmin += offsetX;
            mapExtent.Xmax += offsetX;
            mapExtent.Ymin += offsetY;
            mapExtent.Ymax += offsetY;
            dalraraMap.Extent = mapExtent;
        }

        private void centerMapAt(Double x1, Double y1, Double x2, Double y2)
        {
            IEnvelope mapExtent = dalraraMap.Extent;
            // Sets the extent to the box spanned by the two corners in either order: x1 = 25, x2 =
            // 24 gives Xmin 24 and Xmax 25.
            if (x1 < x2)
            {
                mapExtent.Xmin = x1;
                mapExtent.Xmax = x2;
            }
            else
            {
                mapExtent.Xmin = x2;
                mapExtent.Xmax = x1;
            }

            if (y1 < y2)
            {
                mapExtent.Ymin = y1;
                mapExtent.Ymax = y2;
            }
            else
            {
                mapExtent.Ymin = y2;
                mapExtent.Ymax = y1;
            }
            dalraraMap.Extent = mapExtent;
        }

        private void centerMapAt(ICollection<IGpsLocation> polygon)
        {
            // Needs two locations to make a box; fewer throws ArgumentException.
            if (polygon.Count < 2)
            {
                throw new ArgumentException("Polygon must contain at least dwo points", "polygon");
            }
            // Starting values from the opposite ends of the range mean the first location sets all
            // four bounds. Longitude becomes x and latitude y when the box is passed on.
            Double minLatitude = Double.MaxValue;
            Double minLongitude = Double.MaxValue;
            Double maxLatitude = Double.MinValue;
            Double maxLongitude = Double.MinValue;
            foreach (IGpsLocation location in polygon)
            {
                if (location.Lat < minLatitude)
                    minLatitude = location.Lat;
                if (location.Long < minLongitude)
                    minLongitude = location.Long;
                if (location.Lat > maxLatitude)
                    maxLatitude = location.Lat;
                if (location.Long > maxLongitude)
                    maxLongitude = location.Long;
            }
            centerMapAt(minLongitude, minLatitude, maxLongitude, maxLatitude);
        }

        private Boolean centerMapAtOptimized(Double x, Double y)
        {
            // Both points are turned into screen pixels: the map point, and the extent's (Xmax,
            // Ymin) corner, which gives the view's width and height in pixels.
            IPointObject location = dalraraMap.FromMapPoint(x, y);
            IPointObject lowerRightCorner = dalraraMap.FromMapPoint(dalraraMap.Extent.Xmax, dalraraMap.Extent.Ymin);
            // Recentres only when the point is within optimizedMapCenteringMargin pixels of an
            // edge or outside the view. In an 800 by 600 view with a margin of 50, pixel (30, 300)
            // recentres and (400, 300) does not. The return value says whether the view moved.
            if (location.x < optimizedMapCenteringMargin || location.y < optimizedMapCenteringMargin ||
                location.x > (lowerRightCorner.x - optimizedMapCenteringMargin) ||
                location.y > (lowerRightCorner.y - optimizedMapCenteringMargin))
            {
                centerMapAt(x, y);
                return true;
            }
            return false;
        }
        #endregion Zoom & center

        private ILayer  GeoFenceLayer
        {
            get
            {
                // Each read calls GetLayer, which finds the layer by name or creates it.
                return GetLayer("GeoFence");
            }
        }

        private ILayer  PushpinsLayer
        {
            get
            {
                return GetLayer("Pushpins");
            }
        }

        private ILayer LineLayer
        {
            get
            {
                return GetLayer("LineLayer");
            }
        }

        /// <summary>
        /// Draw rectangle.
        /// </summary>
        /// <param name="tl_Long">Top-left longitude</param>
        /// <param name="tl_Lat">Top-left latitude</param>
        /// <param name="br_Long">Bottom-right longitude</param>
        /// <param name="br_Lat">Bottom-right latitude</param>
        /// <param name="zoom">zooms in rectangle zone</param>
        /// <returns>New zone's identefier</returns>
        public override Int32 DrawRectangle(Double tl_Long, Double tl_Lat, Double br_Long, Double br_Lat,
            Boolean zoom, Color color, Int32 lineWidth)
        {
            // Builds a closed five-point outline going top-left, bottom-left, bottom-right,
            // top-right and back to top-left. ColorTranslator.ToOle gives the OLE colour integer
            // the symbol expects. Transparency and antialiasing match the line style used by
            // drawPolyline.
            ISimpleLineSymbol simpleLine = (ISimpleLineSymbol)Activator.CreateInstance(Type.GetTypeFromProgID("DalraraAX.SimpleLineSymbol"));
            simpleLine.Color = ColorTranslator.ToOle(color);
            simpleLine.JoinStyle = (int)SimpleLineJoinStyle.akJointStyleRound;
            simpleLine.CapStyle = (int)SimpleLineCapStyle.akCapStyleButt;
            simpleLine.Width = lineWidth;
            simpleLine.Transparency = 0.8;
            simpleLine.Antialiasing = true;

            ILineObject rectangle = (ILineObject)Activator.CreateInstance(Type.GetTypeFromProgID("DalraraAX.LineObject"));
            rectangle.Symbol = simpleLine;
            rectangle.AddXY(tl_Long, tl_Lat);
            rectangle.AddXY(tl_Long, br_Lat);
            rectangle.AddXY(br_Long, br_Lat);
            rectangle.AddXY(br_Long, tl_Lat);
            rectangle.AddXY(tl_Long, tl_Lat);

            // The id returned by the GeoFence layer is the key later passed to ClearRectangle.
            Int32 rectangleId = GeoFenceLayer.Add(rectangle, (Int32)CreateParameters.akCreateSelect);
            rectangles.Add(rectangleId, rectangle);
            // Zooming fits the extent to the rectangle, not to a view centred on it.
            if (zoom)
            {
                centerMapAt(tl_Long, tl_Lat, br_Long, br_Lat);
            }
            if (!suppressMapRedrawing)
            {
                axDalrara.Redraw();
            }

            return rectangleId;
        }

        /// <summary>
        /// Removes all drawn zones.
        /// </summary>
        public override void ClearAllRectangles()
        {
            clearAllRectangles(true);
        }

        private void clearAllRectangles(bool redraw)
        {
            // Each line object is cleared before the dictionary is emptied; the redraw flag lets
            // private callers leave the Redraw to themselves, while the public method passes true.
            foreach (Int32 rectangleId in rectangles.Keys)
            {
                rectangles[rectangleId].Clear();
            }
            rectangles.Clear();
            if (redraw)
            {
                if (!suppressMapRedrawing)
                {
                    axDalrara.Redraw();
                }
            }
        }

        /// <summary>
        /// Enters geo-fencing capture mode (mouse clicking on the map is modified).
        /// </summary>
        /// <param name="zoneType">Zone type</param>
        public override void EnterGeoFencingCaptureMode(GeoFenceZoneType zoneType, Color lineColor, Int32 lineWidth)
        {
            // Resets capture state: a new empty point list and no points picked. Calls must be
            // paired with ExitGeoFencingCaptureMode, because a second Enter adds each handler
            // again and overwrites the saved tool.
            selectingZoneType = zoneType;
            geofenceLineColor = lineColor;
            geofenceLineWidth = lineWidth;
            selectingPolygon = new Collection<IGpsLocation>();
            pointSet = 0;
            axDalrara.MouseDownEvent +=
                new _DDalraraMapViewEvents_MouseDownEventHandler(this.axDalrara_MouseDownEvent);
            axDalrara.MouseDoubleClick += new EventHandler<MouseEventArgs>(axDalrara_MouseDoubleClick_Geofencing);
            axDalrara.PreviewKeyDown += new PreviewKeyDownEventHandler(axDalrara_PreviewKeyDown);
            // Saves the current tool and switches the control to DalraraMapTool.None until capture
            // mode ends.
            currentTool = axDalrara.CurrentTool;
            mapControl.SetTool(DalraraMapTool.None);
        }

        /// <summary>
        /// Exits geo-fencing capture mode (mouse clicking on the map restored).
        /// </summary>
        /// <remarks>
        /// This method doesn't remove selected geofencing zone. To remove the zone call InterMapBase->ClearGeofencingZones() method.
        /// </remarks>
        public override void ExitGeoFencingCaptureMode()
        {
            // A new delegate can unsubscribe because delegate equality compares target and method.
            axDalrara.MouseDownEvent -=
                new _DDalraraMapViewEvents_MouseDownEventHandler(this.axDalrara_MouseDownEvent);
            axDalrara.MouseDoubleClick -= new EventHandler<MouseEventArgs>(axDalrara_MouseDoubleClick_Geofencing);
            axDalrara.PreviewKeyDown -= new PreviewKeyDownEventHandler(axDalrara_PreviewKeyDown);
            // clearSelectingZone removes the zone drawn during capture, if any, from its
            // dictionary and layer, and clearGeoFenceMarkers empties the marker layer.
            pointSet = 0;
            mapControl.SetTool((DalraraMapTool)currentTool);
            clearSelectingZone();
            clearGeoFenceMarkers();
        }

        #region Geofencing

        private void SetGeoFencingZone()
        {
            // Any zone drawn earlier in this capture, including the open in-progress polygon, is
            // removed before the final one is drawn.
            clearSelectingZone();
            if (selectingZoneType == GeoFenceZoneType.Square)
            {
                selectingZoneId = DrawRectangle(selectingPoint1.x, selectingPoint1.y,
                    selectingPoint2.x, selectingPoint2.y, false, geofenceLineColor, geofenceLineWidth);
                OnGeoFencingZoneEvent(new GeoFenceZoneSelectedEventArgs(
                    new GpsLocation(selectingPoint1.y, selectingPoint1.x), new GpsLocation(selectingPoint2.y, selectingPoint2.x)));
            }
            else if (selectingZoneType == GeoFenceZoneType.Circle)
            {
                // The radius is whatever dalraraMap.Distance returns for the two picked points,
                // and the same value is passed both to DrawCircle and to the event.
                Double radius = dalraraMap.Distance(selectingPoint1, selectingPoint2);
                selectingZoneId = DrawCircle(selectingPoint1.x, selectingPoint1.y, radius, false, geofenceLineColor, geofenceLineWidth);
                OnGeoFencingZoneEvent(new GeoFenceZoneSelectedEventArgs(new GpsLocation(selectingPoint1.y, selectingPoint1.x), radius));
            }
            else if (selectingZoneType == GeoFenceZoneType.Polygon)
            {
                // DrawPolygon closes the outline. With fewer than two points it draws nothing and
                // returns -1, and the event is still raised with the points collected.
                selectingZoneId = DrawPolygon(selectingPolygon, false, geofenceLineColor, geofenceLineWidth);
                OnGeoFencingZoneEvent(new GeoFenceZoneSelectedEventArgs(selectingPolygon));
            }
        }

        private void clearSelectingZone()
        {
            // The kind of the stored id comes from selectingZoneType, because the dictionaries are
            // separate per kind.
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

        private void drawSelectingZone()
        {
            // Draws the in-progress polygon as an open line (closePolyline false) recorded in
            // polygons, so ClearPolygon can take it away. With fewer than two points nothing is
            // drawn and the id is -1.
            selectingZoneId = drawPolygon(selectingPolygon, false, geofenceLineColor, geofenceLineWidth, false);
        }

        private void redrawSelectingZone()
        {
            // The outline is rebuilt whole after every change to the vertex list.
            clearSelectingZone();
            drawSelectingZone();
        }

        #region Events

        private void axDalrara_MouseDownEvent(object sender, _DDalraraMapViewEvents_MouseDownEvent e)
        {
            // Accepts the left button without Shift only. Bit 1 of the button mask is the left
            // button, as in axDalrara_MouseDownEvent_Select.
            if ((e.button & 1) == 1 && e.shift == 0)
            {
                // Squares and circles take two confirmed clicks. Each click asks a Yes/No
                // question; No leaves the state as it was. The first Yes stores the corner or
                // centre, the second stores the opposite corner or a point on the rim and draws
                // the zone, and a third click wipes markers and zone to start over.
                if (selectingZoneType == GeoFenceZoneType.Square || selectingZoneType == GeoFenceZoneType.Circle)
                {
                    if (pointSet == 0)
                    {
                        // set first point
                        DialogResult result = RtlAwareMessageBox.Show(mapControl.ParentForm,
                            Properties.Resources.GeoFenceSelectPointQuestionDialogMessage,
                            Properties.Resources.GeoFenceSelectFirstPointDialogCaption,
                            MessageBoxButtons.YesNo);
                        if (result == DialogResult.Yes)
                        {
                            pointSet = 1;
                            selectingPoint1 = dalraraMap.ToMapPoint(e.x, e.y);
                            SetGeoFenceMarker(e.x, e.y, true);
                        }
                    }
                    else if (pointSet == 1)
                    {
                        // set second point
                        DialogResult result = RtlAwareMessageBox.Show(mapControl.ParentForm,
                            Properties.Resources.GeoFenceSelectPointQuestionDialogMessage,
                            Properties.Resources.GeoFenceSelectSecondPointDialogCaption,
                            MessageBoxButtons.YesNo);
                        if (result == DialogResult.Yes)
                        {
                            pointSet = 2;
                            selectingPoint2 = dalraraMap.ToMapPoint(e.x, e.y);
                            SetGeoFenceMarker(e.x, e.y, true);
                            SetGeoFencingZone();
                        }
                    }
                    else
                    {
                        // reset
                        pointSet = 0;
                        // The third click only resets; it does not record a point.
                        clearGeoFenceMarkers();
                        clearSelectingZone();
                    }
                }
                else if (selectingZoneType == GeoFenceZoneType.Polygon)
                {
                    // After a double-click has finished a polygon, pointSet is 0 while the marker
                    // is still painted; the next click only clears and starts a fresh point list.
                    if (selectingMarkersPainted && pointSet == 0)
                    {
                        pointSet = 0;
                        clearGeoFenceMarkers();
                        clearSelectingZone();
                        selectingPolygon = new Collection<IGpsLocation>();
                    }
                    else
                    {
                        // The click's pixels become map coordinates; x is stored as longitude and
                        // y as latitude. Clicking A, B and C gives pointSet 3 and an open line
                        // A-B-C.
                        selectingPoint1 = dalraraMap.ToMapPoint(e.x, e.y);
                        if (pointSet == 0)
                        {
                            // Only the first vertex gets a marker.
                            SetGeoFenceMarker(e.x, e.y, true);
                        }
                        selectingPolygon.Add(new GpsLocation(selectingPoint1.y, selectingPoint1.x));
                        pointSet++;
                        redrawSelectingZone();
                    }
                }
            }
        }

        private void axDalrara_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            // Does nothing unless a double-click handler is assigned in the base class.
            if (this.DoubleClickHandlerAssigned)
            {
                Double longitude = 0.0, latitude = 0.0;
                // ToMapPoint turns control pixels into map coordinates, with x taken as longitude
                // and y as latitude.
                IPointObject ptObj = dalraraMap.ToMapPoint(e.X, e.Y);
                longitude = ptObj.x;
                latitude = ptObj.y;

                MapClickEventArgs mouseClickEventArgs = new MapClickEventArgs(
                    longitude, latitude, e, axDalrara.ShiftIsHold, axDalrara.ControlIsHold);
                OnDoubleClickEvent(mouseClickEventArgs);
            }
        }

        private void axDalrara_MouseDoubleClick_Geofencing(object sender, MouseEventArgs e)
        {
            // A double-click only finishes polygons; squares and circles complete on their second
            // click. Setting pointSet to 0 afterwards makes the next click start a new shape.
            if (selectingZoneType == GeoFenceZoneType.Polygon)
            {
                SetGeoFencingZone();
                pointSet = 0;
            }
        }

        private void axDalrara_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
        {
            // Backspace removes the most recent vertex and redraws the open outline.
            if (selectingZoneType == GeoFenceZoneType.Polygon && e.KeyCode == Keys.Back )
            {
                if (pointSet > 0)
                {
                    selectingPolygon.RemoveAt(selectingPolygon.Count - 1);
                    pointSet--;
                    redrawSelectingZone();
                }
                // Once no vertices remain, the first-vertex marker is removed too; this also runs
                // when pointSet was already 0.
                if (pointSet == 0)
                {
                    clearGeoFenceMarkers();
                }
            }
        }
        #endregion

        #region Geo-fencing markers
        private void SetGeoFenceMarker(Int32 x, Int32 y, Boolean redraw)
        {
            // The marker is a red star outline on the GeoFenceMarkers layer, which GetLayer
            // creates on first use.
            IPointObject pointObj = (IPointObject)Activator.CreateInstance(Type.GetTypeFromProgID("DalraraAX.PointObject"));
            pointObj.x = x;
            pointObj.y = y;
            ISimpleMarkerSymbol markerSymbol = (ISimpleMarkerSymbol)Activator.CreateInstance(Type.GetTypeFromProgID("DalraraAX.SimpleMarkerSymbol"));
            markerSymbol.MarkerType = (int)SimpleMarkerBaseSymbols.akMarkerStarOutline;
            // Builds the colour as red in the low byte, green shifted 8 and blue shifted 16, the
            // same layout ColorTranslator.ToOle gives elsewhere.
            markerSymbol.Color = 
                (Color.Red.R) | (Color.Red.G << 8) | (Color.Red.B << 16);
            pointObj.Symbol = markerSymbol;

            GetLayer("GeoFenceMarkers").Add(pointObj, (int)CreateParameters.akCreateDefault);
            if (redraw)
            {
                if (!suppressMapRedrawing)
                {
                    axDalrara.Redraw();
                }
            }
            // Read by the polygon click handler to tell a finished shape from one still being
            // drawn.
            selectingMarkersPainted = true;
        }

        private void clearGeoFenceMarkers()
        {
            // Clears every marker on the layer at once; markers are not tracked one by one.
            GetLayer("GeoFenceMarkers").Clear();
            selectingMarkersPainted = false;
            if (!suppressMapRedrawing)
            {
                axDalrara.Redraw();
            }
        }
        #endregion
        #endregion

        private void axDalrara_MouseDownEvent_Select(object sender, _DDalraraMapViewEvents_MouseDownEvent e)
        {
            // Does nothing unless the base class has a click handler assigned.
            if (base.ClickHandlerAssigned)
            {
                MouseButtons mouseButtons = MouseButtons.None;
                Int32 leftMouseButton = 1;
                Int32 rightMouseButton = 2;
                Int32 middleMouseButton = 4;
                // Maps the control's button bitmask (1 left, 2 right, 4 middle) to MouseButtons
                // flags; a value of 5 gives Left | Middle.
                if ((e.button & leftMouseButton) == leftMouseButton)
                    mouseButtons |= MouseButtons.Left;
                if ((e.button & middleMouseButton) == middleMouseButton)
                    mouseButtons |= MouseButtons.Middle;
                if ((e.button & rightMouseButton) == rightMouseButton)
                    mouseButtons |= MouseButtons.Right;
                Double longitude = 0.0, latitude = 0.0;
                // The forwarded MouseEventArgs keep the pixel position with a click count of 1 and
                // no wheel delta, while MapClickEventArgs carries the map coordinates and the
                // Shift and Control state.
                IPointObject ptObj = dalraraMap.ToMapPoint(e.x, e.y);
                longitude = ptObj.x;
                latitude = ptObj.y;
                MapClickEventArgs mouseClickEventArgs = new MapClickEventArgs(
                    longitude, latitude, new MouseEventArgs(mouseButtons, 1, e.x, e.y, 0), axDalrara.ShiftIsHold, axDalrara.ControlIsHold);
                OnClickEvent(mouseClickEventArgs);
            }
        }

        private void mapControl_SelectedMapChanged(object sender, SelectedMapChangedEventArgs e)
        {
            // Loads the newly chosen map and then sets the parent form's caption from Name, which
            // now reports that map because mapControl exists.
            LoadMap(e.MapName);
            String mapName = Name;
            mapControl.ParentForm.Text = mapName;
        }

        private void createSymbols()
        {
            // Full-size sets use MapUtils.SymbolNames and small sets MapUtils.SymbolNamesSmall;
            // the active and passive variants read the same file names from their subdirectories.
            defaultSymbols = createCustomSymbols(MapUtils.SymbolNames, MapUtils.DefaultSymbolsDirectory);
            activeSymbols = createCustomSymbols(MapUtils.SymbolNames, Path.Combine(MapUtils.DefaultSymbolsDirectory, MapUtils.ActiveSymbolsSubDirectory));
            pasiveSymbols = createCustomSymbols(MapUtils.SymbolNames, Path.Combine(MapUtils.DefaultSymbolsDirectory, MapUtils.PasiveSymbolsSubDirectory));
            defaultSmallSymbols = createCustomSymbols(MapUtils.SymbolNamesSmall, MapUtils.DefaultSymbolsDirectory);
            activeSmallSymbols = createCustomSymbols(MapUtils.SymbolNamesSmall, Path.Combine(MapUtils.DefaultSymbolsDirectory, MapUtils.ActiveSymbolsSubDirectory));
            pasiveSmallSymbols = createCustomSymbols(MapUtils.SymbolNamesSmall, Path.Combine(MapUtils.DefaultSymbolsDirectory, MapUtils.PasiveSymbolsSubDirectory));
        }

        private Dictionary<Symbol, IRasterMarkerSymbol> createCustomSymbols(Dictionary<Symbol, String> symbolNames, String path)
        {
            Dictionary<Symbol, IRasterMarkerSymbol> symbols = new Dictionary<Symbol, IRasterMarkerSymbol>();

            // A 16 by 16 image with the hot spot at 8, 8 is centered on its location. The None
            // entry keeps this template, which has no image set.
            IRasterMarkerSymbol markerSymbol = (IRasterMarkerSymbol)Activator.CreateInstance(Type.GetTypeFromProgID("DalraraAX.RasterMarkerSymbol"));
            markerSymbol.SizeX = 16;
            markerSymbol.SizeY = 16;
            markerSymbol.HotSpotX = 8;
            markerSymbol.HotSpotY = 8;
            symbols[Symbol.None] = markerSymbol;
            foreach (Symbol symbol in MapUtils.SymbolNames.Keys)
            {
                // Each entry is cloned from the previous one, so every symbol keeps the 16 by 16
                // size and the hot spot of the template and only its image path differs.
                markerSymbol = (IRasterMarkerSymbol)markerSymbol.Clone();
                markerSymbol.Image = Path.Combine(path, symbolNames[symbol]);
                symbols[symbol] = markerSymbol;
            }
            return symbols;
        }

        /// <summary>
        /// Draws circle.
        /// </summary>
        /// <param name="longitude">Circle center point longitude</param>
        /// <param name="latitude">Circle center point latitude</param>
        /// <param name="radius">Circle radius (km)</param>
        /// <param name="zoom">zooms in circle zone</param>
        /// <returns>New zone's identefier</returns>
        public override Int32 DrawCircle(Double longitude, Double latitude, Double radius, Boolean zoom, Color borderLineColor, Int32 borderLineWidth)
        {
            // The circle is approximated by GpsUtil.CircleToPolygon with chord length 1 and drawn
            // as a closed line on LineLayer.
            Double chordLength = 1;
            ICollection<IGpsLocation> circle = GpsUtil.CircleToPolygon(
                new GpsLocation(latitude, longitude), radius, chordLength);
            // The id and line object are recorded in circles whatever key drawPolyline returns.
            KeyValuePair<Int32, ILineObject> circleKeyValue = drawPolyline(circle, zoom, borderLineColor, borderLineWidth, true, true);
            circles.Add(circleKeyValue.Key, circleKeyValue.Value);
            return circleKeyValue.Key;
        }

        /// <summary>
        /// Removes circle.
        /// </summary>
        /// <param name="id">Circle identifier</param>
        /// <returns>Operation success</returns>
        public override Boolean ClearCircle(Int32 id)
        {
            Boolean result = false;
            // An unknown id returns false without a redraw. A known one clears the line object
            // from its layer, removes the entry and returns true. ClearRectangle, ClearPolygon,
            // ClearRoadPolygon and ClearPolyline follow the same steps for their own dictionaries.
            if (circles.ContainsKey(id))
            {
                result = true;
                circles[id].Clear();
                result &= circles.Remove(id);
                if (!suppressMapRedrawing)
                {
                    axDalrara.Redraw();
                }
            }
            return result;
        }

        /// <summary>
        /// Removes all drawn circles
        /// </summary>
        public override void ClearAllCircles()
        {
            clearAllCircles(true);
        }

        private void clearAllCircles(bool redraw)
        {
            // Every recorded circle is cleared from the layer before the dictionary is emptied;
            // Redraw is done only if asked for and not suppressed.
            foreach (Int32 circleId in circles.Keys)
            {
                circles[circleId].Clear();
            }
            circles.Clear();
            if (redraw)
            {
                if (!suppressMapRedrawing)
                {
                    axDalrara.Redraw();
                }
            }
        }

        /// <summary>
        /// Removes rectangle.
        /// </summary>
        /// <param name="id">Rectangle identifier</param>
        /// <returns>Operation success</returns>
        public override Boolean ClearRectangle(Int32 id)
        {
            Boolean result = false;
            if (rectangles.ContainsKey(id))
            {
                result = true;
                rectangles[id].Clear();
                result &= rectangles.Remove(id);
                if (!suppressMapRedrawing)
                {
                    axDalrara.Redraw();
                }
            }
            return result;
        }

        /// <summary>
        /// Draws polygon.
        /// </summary>
        /// <param name="polygon">Target polygon</param>
        /// <param name="zoom">zooms to a bounding box of a polygon</param>
        /// <returns>New zone's identefier</returns>
        public override Int32 DrawPolygon(ICollection<IGpsLocation> polygon, Boolean zoom, Color borderLineColor, Int32 borderLineWidth)
        {
            // The public overload always closes the outline by repeating the first point at the
            // end.
            return drawPolygon(polygon, zoom, borderLineColor, borderLineWidth, true);
        }

        private int drawPolygon(ICollection<IGpsLocation> polygon, bool zoom, Color borderLineColor, int borderLineWidth, bool closePolyline)
        {
            // Nothing is recorded when drawPolyline returns -1, which it does for fewer than two
            // points.
            KeyValuePair<Int32, ILineObject> polygonKeyValue = drawPolyline(polygon, zoom, borderLineColor, borderLineWidth, true, closePolyline);
            if (polygonKeyValue.Key != -1)
            {
                polygons.Add(polygonKeyValue.Key, polygonKeyValue.Value);
                return polygonKeyValue.Key;
            }
            else
            {
                return -1;
            }
        }

        /// <summary>
        /// Removes polygon.
        /// </summary>
        /// <param name="id">Polygon identifier</param>
        /// <returns>Operation success</returns>
        public override Boolean ClearPolygon(Int32 id)
        {
            Boolean result = false;
            if (polygons.ContainsKey(id))
            {
                result = true;
                polygons[id].Clear();
                result &= polygons.Remove(id);
                if (!suppressMapRedrawing)
                {
                    axDalrara.Redraw();
                }
            }
            return result;
        }

        /// <summary>
        /// Removes all drawn polygons
        /// </summary>
        public override void ClearAllPolygons()
        {
            clearAllPolygons(true);
        }

        private void clearAllPolygons(bool redraw)
        {
            foreach (Int32 polygonId in polygons.Keys)
            {
                polygons[polygonId].Clear();
            }
            polygons.Clear();
            if (redraw)
            {
                if (!suppressMapRedrawing)
                {
                    axDalrara.Redraw();
                }
            }
        }

        // Zones are drawn as outlines on this map: the fill colour is not drawn and zone names are
        // not shown, so these overloads draw what the plain ones draw.

        public override Int32 DrawRectangle(Double tl_Long, Double tl_Lat, Double br_Long, Double br_Lat,
            Boolean zoom, Color color, Color fillColor, Int32 lineWidth)
        {
            return DrawRectangle(tl_Long, tl_Lat, br_Long, br_Lat, zoom, color, lineWidth);
        }

        public override Int32 DrawRectangle(Double tl_Long, Double tl_Lat, Double br_Long, Double br_Lat,
            Boolean zoom, Color color, Color fillColor, Int32 lineWidth, String rectangleName)
        {
            return DrawRectangle(tl_Long, tl_Lat, br_Long, br_Lat, zoom, color, lineWidth);
        }

        public override Int32 DrawCircle(Double longitude, Double latitude, Double radius, Boolean zoom, Color borderLineColor, Color fillColor, Int32 borderLineWidth)
        {
            return DrawCircle(longitude, latitude, radius, zoom, borderLineColor, borderLineWidth);
        }

        public override Int32 DrawCircle(Double longitude, Double latitude, Double radius, Boolean zoom, Color borderLineColor, Color fillColor, Int32 borderLineWidth, String circleName)
        {
            return DrawCircle(longitude, latitude, radius, zoom, borderLineColor, borderLineWidth);
        }

        public override Int32 DrawPolygon(ICollection<IGpsLocation> polygon, Boolean zoom, Color borderLineColor, Color fillColor, Int32 borderLineWidth)
        {
            return DrawPolygon(polygon, zoom, borderLineColor, borderLineWidth);
        }

        public override Int32 DrawPolygon(ICollection<IGpsLocation> polygon, Boolean zoom, Color borderLineColor, Color fillColor, Int32 borderLineWidth, String zoneName)
        {
            return DrawPolygon(polygon, zoom, borderLineColor, borderLineWidth);
        }

        /// <summary>
        /// Draws a road zone as its centre line (an open line through roadCoords); the corridor
        /// width is not drawn. Returns -1 for fewer than two points.
        /// </summary>
        public override Int32 DrawRoadPolygon(ICollection<IGpsLocation> roadCoords, Boolean zoom, Color borderLineColor, Color fillColor, Int32 borderLineWidth, Single diameter, String zoneName)
        {
            // Drawn open, because closePolyline is false; recorded in roads only when a line was
            // actually drawn.
            KeyValuePair<Int32, ILineObject> roadKeyValue = drawPolyline(roadCoords, zoom, borderLineColor, borderLineWidth, true, false);
            if (roadKeyValue.Key != -1)
            {
                roads.Add(roadKeyValue.Key, roadKeyValue.Value);
            }
            return roadKeyValue.Key;
        }

        public override Boolean ClearRoadPolygon(Int32 id)
        {
            Boolean result = false;
            // Same steps as ClearCircle, applied to roads.
            if (roads.ContainsKey(id))
            {
                result = true;
                roads[id].Clear();
                result &= roads.Remove(id);
                if (!suppressMapRedrawing)
                {
                    axDalrara.Redraw();
                }
            }
            return result;
        }

        public override void ClearAllRoadPolygons()
        {
            // Clears every road line from its layer, empties roads and redraws once, unless
            // suppressed.
            foreach (Int32 roadId in roads.Keys)
            {
                roads[roadId].Clear();
            }
            roads.Clear();
            if (!suppressMapRedrawing)
            {
                axDalrara.Redraw();
            }
        }

        /// <summary>
        /// Fits the extent to the points of all drawn polylines; with fewer than two points the
        /// view is left as it is.
        /// </summary>
        public override void ZoomToAllPolylines()
        {
            List<IGpsLocation> locations = new List<IGpsLocation>();
            foreach (ILineObject polyline in polylines.Values)
            {
                // Only part 0 of each line object is read; its points become locations with y as
                // latitude and x as longitude.
                for (Int32 i = 0; i < polyline.GetPointCount(0); i++)
                {
                    IPointObject point = polyline.GetPoint(0, i);
                    locations.Add(new GpsLocation(point.y, point.x));
                }
            }
            // centerMapAt needs two points, so one point or none leaves the view unchanged.
            if (locations.Count > 1)
            {
                centerMapAt(locations);
                if (!suppressMapRedrawing)
                {
                    axDalrara.Redraw();
                }
            }
        }

        /// <summary>
        /// Draws polyline.
        /// </summary>
        /// <param name="polygon"></param>
        /// <param name="zoom"></param>
        private KeyValuePair<Int32, ILineObject> drawPolyline(ICollection<IGpsLocation> polygon, Boolean zoom, Color borderLineColor, Int32 borderLineWidth, bool redraw,
            bool closePolyline)
        {
            // Fewer than two points returns (-1, null) before any ActiveX object is created;
            // callers check the key for -1.
            if (polygon.Count < 2)
            {
                return new KeyValuePair<Int32, ILineObject>(-1, null);
            }

            // Shared line style: OLE colour from borderLineColor, round joins, butt caps,
            // transparency 0.8, antialiasing on.
            ISimpleLineSymbol simpleLine = (ISimpleLineSymbol)Activator.CreateInstance(Type.GetTypeFromProgID("DalraraAX.SimpleLineSymbol"));
            simpleLine.Color = ColorTranslator.ToOle(borderLineColor);
            simpleLine.JoinStyle = (int)SimpleLineJoinStyle.akJointStyleRound;
            simpleLine.CapStyle = (int)SimpleLineCapStyle.akCapStyleButt;
            simpleLine.Width = borderLineWidth;
            simpleLine.Transparency = 0.8;
            simpleLine.Antialiasing = true;

            ILineObject polyline = (ILineObject)Activator.CreateInstance(Type.GetTypeFromProgID("DalraraAX.LineObject"));
            polyline.Symbol = simpleLine;

            IGpsLocation firstLocation = null;
            Int32 i = 0;
            foreach (IGpsLocation location in polygon)
            {
                // Progress is reported before each point as a percentage of the count: four points
                // report 0, 25, 50 and 75.
                OnOperationProgressEvent((Int32)(((Single)i / (Single)polygon.Count) * 100));
                if (firstLocation == null)
                {
                    firstLocation = location;
                }
                polyline.AddXY(location.Long, location.Lat);
                i++;
            }
            // Closing adds the first location again, so a four-point square becomes five vertices.
            if (firstLocation != null && closePolyline)
            {
                polyline.AddXY(firstLocation.Long, firstLocation.Lat);
            }
            // Every shape drawn through here goes on LineLayer, which was placed at the bottom of
            // the layer stack when created.
            int polylineId = LineLayer.Add(polyline, (Int32)CreateParameters.akCreateSelect);
            KeyValuePair<Int32, ILineObject> polylineKeyValue = new KeyValuePair<Int32, ILineObject>(polylineId, polyline);

            // Zooming fits the extent to the bounding box of the input points.
            if (zoom)
            {
                centerMapAt(polygon);
            }
            if (redraw)
            {
                if (!suppressMapRedrawing)
                {
                    axDalrara.Redraw();
                }
            }

            // Progress returns to 0 once the line is drawn.
            OnOperationProgressEvent(0);
            return polylineKeyValue;
        }

        #region Pushpins
        private ITextMarkerSymbol createPushpinInfoTextMarkerSymbol()
        {
            // Info text style: black outline and white blockout with interval 5, used for the
            // title and details text.
            ITextMarkerSymbol textMarkerSymbol = (ITextMarkerSymbol)Activator.CreateInstance(Type.GetTypeFromProgID("DalraraAX.TextMarkerSymbol"));
            textMarkerSymbol.Transparency = 0.8;
            textMarkerSymbol.Antialiasing = true;
            textMarkerSymbol.Outline = 0x000000;
            textMarkerSymbol.Interval = 5;
            textMarkerSymbol.Blockout = 0xFFFFFF;
            return textMarkerSymbol;
        }

        private ITextMarkerSymbol createPushpinNameTextMarkerSymbol()
        {
            ITextMarkerSymbol textMarkerSymbol = (ITextMarkerSymbol)Activator.CreateInstance(Type.GetTypeFromProgID("DalraraAX.TextMarkerSymbol"));
            // Name text style: white font and outline with interval 0; colours are given as OLE
            // colour integers.
            textMarkerSymbol.FontColor = 0xFFFFFF;
            textMarkerSymbol.Transparency = 0.8;
            textMarkerSymbol.Antialiasing = true;
            textMarkerSymbol.Outline = 0xFFFFFF;
            textMarkerSymbol.Interval = 0;
            textMarkerSymbol.Blockout = 0x007777;
            return textMarkerSymbol;
        }

        private IPointObject createPointObject()
        {
            IPointObject pointObj = (IPointObject)Activator.CreateInstance(Type.GetTypeFromProgID("DalraraAX.PointObject"));
            return pointObj;
        }

        private ITextObject createTextObject()
        {
            ITextObject textObj = (ITextObject)Activator.CreateInstance(Type.GetTypeFromProgID("DalraraAX.TextObject"));
            return textObj;
        }

        private void redrawPushpins()
        {
            // Rebuilds the whole layer from the pushpins dictionary on every call, so the work
            // grows with the number of pushpins. It does not redraw the view; callers do that.
            ILayer pushpinsLayer = PushpinsLayer;
            pushpinsLayer.Clear();
            Dictionary<int, Pushpin> spCopy = new Dictionary<int, Pushpin>(pushpins);
            foreach (Pushpin pushpin in spCopy.Values)
            {
                IPointObject pointObj = createPointObject();
                // Longitude is placed as x and latitude as y, as in the zone methods.
                pointObj.Symbol = getSymbols(pushpin.SymbolSet)[pushpin.Symbol];
                pointObj.x = pushpin.Location.Long;
                pointObj.y = pushpin.Location.Lat;
                pushpinsLayer.Add(pointObj, (Int32)CreateParameters.akCreateSelect);
                // Name adds the title, and Balloon adds title and details on separate lines. Any
                // other state shows only the symbol.
                if (pushpin.BalloonState == BalloonState.Name)
                {
                    ITextObject nameObj = createTextObject();
                    nameObj.TextMarkerSymbol = createPushpinNameTextMarkerSymbol();
                    nameObj.x = pushpin.Location.Long;
                    nameObj.y = pushpin.Location.Lat;
                    nameObj.Label = pushpin.Title;
                    pushpinsLayer.Add(nameObj, (Int32)CreateParameters.akCreateSelect);
                }
                else if (pushpin.BalloonState == BalloonState.Balloon)
                {
                    ITextObject infoObj = createTextObject();
                    infoObj.TextMarkerSymbol = createPushpinInfoTextMarkerSymbol();
                    infoObj.Label = pushpin.Title + '\n' + pushpin.Details;
                    infoObj.x = pushpin.Location.Long;
                    infoObj.y = pushpin.Location.Lat;
                    pushpinsLayer.Add(infoObj, (Int32)CreateParameters.akCreateSelect);
                }
            }
        }

        /// <summary>
        /// Adds pushpin. The call force map to redraw.
        /// </summary>
        /// <param name="pushpin">Pushpin</param>
        /// <param name="center">Center map at the pushpin</param>
        /// <returns>new pushpin's identifier</returns>
        public override Int32 AddPushpin(Pushpin pushpin, Boolean center)
        {
            // The increment is atomic, but the dictionary and map calls that follow have no
            // locking.
            Int32 pushpinId = Interlocked.Increment(ref lastPushpinId);
            this.pushpins.Add(pushpinId, pushpin);
            redrawPushpins();
            if (center)
            {
                // With optimized centering, the view moves only when the pushpin is near an edge
                // or out of view.
                if (optimizedMapCentering)
                {
                    centerMapAtOptimized(pushpin.Location.Long, pushpin.Location.Lat);
                }
                else
                {
                    centerMapAt(pushpin.Location.Long, pushpin.Location.Lat);
                }
            }
            if (!suppressMapRedrawing)
            {
                axDalrara.Redraw();
            }
            return pushpinId;
        }

        /// <summary>
        /// Adds pushpins. The call force map to redraw.
        /// </summary>
        /// <param name="pushpins">Pushpins</param>
        /// <param name="zoom">Zoom map to a bounding box of added pushpins</param>
        /// <returns>List of new pushpins' identifiers</returns>
        public override Dictionary<Pushpin, Int32> AddPushpins(List<Pushpin> pushpins, Boolean zoom)
        {
            List<IGpsLocation> locations = new List<IGpsLocation>();
            Dictionary<Pushpin, Int32> pushpinsIdsByPushpin = new Dictionary<Pushpin, Int32>(pushpins.Count);
            foreach (Pushpin pushpin in pushpins)
            {
                // The percentage comes from IndexOf, which finds the first equal pushpin, so a
                // repeated pushpin reports the index of its first occurrence.
                OnOperationProgressEvent((Int32)(((Single)pushpins.IndexOf(pushpin) / (Single)pushpins.Count) * 100));
                Int32 pushpinId = Interlocked.Increment(ref lastPushpinId);
                this.pushpins.Add(pushpinId, pushpin);
                // If the same pushpin appears twice in the list, both copies get ids in pushpins
                // but the returned map keeps only the later id.
                pushpinsIdsByPushpin[pushpin] = pushpinId;
                locations.Add(pushpin.Location);
            }
            redrawPushpins();
            // With two or more pushpins the extent is fitted to their bounding box and then
            // MapControl.ZoomMap is called with 1.3; with exactly one, ZoomMap is called with 0.01
            // before centring on it.
            if (zoom)
            {
                if (locations.Count > 1)
                {
                    centerMapAt(locations);
                    ((MapControl)MapControl).ZoomMap(1.3, false);
                }
                else if (locations.Count == 1)
                {
                    ((MapControl)MapControl).ZoomMap(0.01, false);
                    // This reads OptimizedMapCentering, while AddPushpin reads
                    // optimizedMapCentering.
                    if (OptimizedMapCentering)
                    {
                        centerMapAtOptimized(locations[0].Long, locations[0].Lat);
                    }
                    else
                    {
                        centerMapAt(locations[0].Long, locations[0].Lat);
                    }
                }
            }
            if (!suppressMapRedrawing)
            {
                axDalrara.Redraw();
            }
            OnOperationProgressEvent(0);
            return pushpinsIdsByPushpin;
        }

        /// <summary>
        /// Clears pushpin from map. The call force map to redraw.
        /// </summary>
        /// <param name="pushpinId">Pushpin's identifier</param>
        /// <returns>Operation success</returns>
        public override Boolean ClearPushpin(Int32 pushpinId)
        {
            Boolean result = false;
            // Unknown ids return false without a redraw; a known one is removed and the layer
            // rebuilt from what remains.
            if (pushpins.ContainsKey(pushpinId))
            {
                result = true;
                result &= pushpins.Remove(pushpinId);
                redrawPushpins();
                if (!suppressMapRedrawing)
                {
                    axDalrara.Redraw();
                }
            }
            return result;
        }

        /// <summary>
        /// Clears all pushpins from map. The call force map to redraw.
        /// </summary>
        public override void ClearPushpins()
        {
            pushpins.Clear();
            // The counter goes back to 0, so ids handed out before can be handed out again
            // afterwards.
            lastPushpinId = 0;
            PushpinsLayer.Clear();
            if (!suppressMapRedrawing)
            {
                axDalrara.Redraw();
            }
        }

        /// <summary>
        /// Clears specified pushpins from map. The call force map to redraw.
        /// </summary>
        public override void ClearPushpins(List<Int32> pushpinIds)
        {
            foreach (Int32 pushpinId in pushpinIds)
            {
                // Unknown ids are skipped. The layer is rebuilt once after all removals, and
                // Redraw runs even if nothing was removed.
                if (pushpins.ContainsKey(pushpinId))
                {
                    pushpins.Remove(pushpinId);
                }
            }
            redrawPushpins();
            if (!suppressMapRedrawing)
            {
                axDalrara.Redraw();
            }
        }
        #endregion

        /// <summary>
        /// Draws polyline on the map.
        /// </summary>
        /// <param name="polyline">Target polygon</param>
        /// <param name="zoom">zooms to a bounding box of a polyline</param>
        /// <returns>New polyline's identefier</returns>
        public override Int32 DrawPolyline(Polyline polyline, Boolean zoom)
        {
            // Polylines are drawn open, from the polyline's own points, colour and width.
            KeyValuePair<Int32, ILineObject> polylineKeyValue = drawPolyline(polyline.Points, zoom, polyline.Color, polyline.Width, true, false);
            // Recorded only when a line was drawn; for fewer than two points -1 is returned and
            // nothing is stored.
            if (!(polylineKeyValue.Key == -1 || polylineKeyValue.Value == null))
            {
                polylines.Add(polylineKeyValue.Key, polylineKeyValue.Value);
            }
            return polylineKeyValue.Key;
        }

        /// <summary>
        /// Removes polyline.
        /// </summary>
        /// <param name="polylineId">Polyline identifier</param>
        /// <returns>Operation success</returns>
        public override Boolean ClearPolyline(Int32 polylineId)
        {
            Boolean result = false;
            // Same steps as ClearCircle, applied to polylines.
            if (polylines.ContainsKey(polylineId))
            {
                result = true;
                polylines[polylineId].Clear();
                result &= polylines.Remove(polylineId);
                if (!suppressMapRedrawing)
                {
                    axDalrara.Redraw();
                }
            }
            return result;
        }

        /// <summary>
        /// Removes all drawn polylines
        /// </summary>
        public override void ClearPolylines()
        {
            clearPolylines(true);
        }

        private void clearPolylines(bool redraw)
        {
            // Every polyline is cleared from the layer before the dictionary is emptied; Redraw is
            // done only if asked for and not suppressed.
            foreach (Int32 polylineId in polylines.Keys)
            {
                polylines[polylineId].Clear();
            }
            polylines.Clear();
            if (redraw)
            {
                if (!suppressMapRedrawing)
                {
                    axDalrara.Redraw();
                }
            }
        }

        /// <summary>
        /// Zooms map against polygon defined by two points.
        /// </summary>
        /// <param name="topLeft">Top left corner</param>
        /// <param name="bottomRight">Bottom right corner</param>
        public override void ZoomTo(IGpsLocation topLeft, IGpsLocation bottomRight)
        {
            // The corners may be given in either order, because centerMapAt sorts them into
            // minimum and maximum.
            centerMapAt(topLeft.Long, topLeft.Lat, bottomRight.Long, bottomRight.Lat);
            if (!suppressMapRedrawing)
            {
                axDalrara.Redraw();
            }
        }

        /// <summary>
        /// Centers map at specified point.
        /// </summary>
        /// <param name="location">Location</param>
        public override void CenterAt(IGpsLocation location)
        {
            // Moves the view to the location without changing its scale.
            centerMapAt(location.Long, location.Lat);
            if (!suppressMapRedrawing)
            {
                axDalrara.Redraw();
            }
        }
        #endregion
    }
}
