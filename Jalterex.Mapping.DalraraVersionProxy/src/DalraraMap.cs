/*
 * Wraps one EvriDex.IDalraraMap per instance so that callers can use either release of the map
 * interface through a single API. Each version-dependent member asks IsOldVersion, which on the
 * first such call from any instance reads MapLimits once, caches the outcome in static fields and
 * then routes every later call to either the plain method or its _Old counterpart. Because the
 * cache is static, whichever instance makes the first version-dependent call decides the path for
 * every instance afterwards. GeoToMap, MapToGeo, GetRouteObject and MapLimits have no old-release
 * counterpart here and throw a plain System.Exception on that path.
 */
using System;

namespace Jalterex.Mapping.DalraraVersionProxy {
    /// <summary>
    /// Forwards calls to an EvriDex.IDalraraMap. Members that differ between releases pick either
    /// the plain method or its _Old counterpart based on IsOldVersion. Plain properties are
    /// forwarded directly and never trigger the probe.
    /// </summary>
    public class DalraraMap {
        /// <summary>
        /// Static, so it is shared by all DalraraMap instances. It is only meaningful after
        /// versionChecked has been set.
        /// </summary>
        private static bool isOldVersion;
        /// <summary>
        /// Assigned only in the constructor and never replaced, so every member, and also the
        /// version probe, works on this one object; nothing checks it for null before use.
        /// </summary>
        private EvriDex.IDalraraMap dalraraMap;

        /// <summary>
        /// Construction does not probe the version. The probe runs later, on the first
        /// version-dependent member called on any instance, and it uses that instance's map.
        /// </summary>
        public DalraraMap(EvriDex.IDalraraMap dalraraMap) {
            this.dalraraMap = dalraraMap;
        }

        public string AddressLayerName {
            get { return dalraraMap.AddressLayerName; }
            set { dalraraMap.AddressLayerName = value; }
        }

        public int AddressSearchCode {
            get { return dalraraMap.AddressSearchCode; }
            set { dalraraMap.AddressSearchCode = value; }
        }

        public int AutodeleteFiles {
            get { return dalraraMap.AutodeleteFiles; }
            set { dalraraMap.AutodeleteFiles = value; }
        }

        public int BackColor {
            get { return dalraraMap.BackColor; }
            set { dalraraMap.BackColor = value; }
        }

        /// <summary>
        /// Returns whatever bool the chosen method returns, unchanged. If this is the first
        /// version-dependent call in the process, IsOldVersion first reads MapLimits on this map
        /// before the dispatch.
        /// </summary>
        public bool CenterAt(int x, int y) {
            if (!IsOldVersion)
                return dalraraMap.CenterAt(x, y);
            else
                return dalraraMap.CenterAt_Old(x, y);
        }

        public void CenterAtMap(object Point) {
            if (!IsOldVersion)
                dalraraMap.CenterAtMap(Point);
            else
                dalraraMap.CenterAtMap_Old(Point);
        }

        public string Copyright {
            get { return dalraraMap.Copyright; }
            set { dalraraMap.Copyright = value; }
        }

        /// <summary>
        /// Each Create method returns the raw EvriDex object from the chosen factory without
        /// wrapping it. Calls on the returned object therefore go straight to the underlying
        /// release and get no version routing from this class.
        /// </summary>
        public EvriDex.IDalraraStdMarkerSymbol CreateDalraraStdMarkerSymbol() {
            if (!IsOldVersion)
                return dalraraMap.CreateDalraraStdMarkerSymbol();
            else
                return dalraraMap.CreateDalraraStdMarkerSymbol_Old();
        }

        public EvriDex.ICircle CreateCircle() {
            if (!IsOldVersion)
                return dalraraMap.CreateCircle();
            else
                return dalraraMap.CreateCircle_Old();
        }

        public EvriDex.IGroupRenderer CreateGroupRenderer() {
            if (!IsOldVersion)
                return dalraraMap.CreateGroupRenderer();
            else
                return dalraraMap.CreateGroupRenderer_Old();
        }

        public EvriDex.ILineObject CreateLineObject() {
            if (!IsOldVersion)
                return dalraraMap.CreateLineObject();
            else
                return dalraraMap.CreateLineObject_Old();
        }

        public EvriDex.IPolygonObject CreatePolygonObject() {
            if (!IsOldVersion)
                return dalraraMap.CreatePolygonObject();
            else
                return dalraraMap.CreatePolygonObject_Old();
        }

        public EvriDex.IRasterMarkerSymbol CreateRasterMarkerSymbol() {
            if (!IsOldVersion)
                return dalraraMap.CreateRasterMarkerSymbol();
            else
                return dalraraMap.CreateRasterMarkerSymbol_Old();
        }

        public EvriDex.ISimpleLabelRenderer CreateSimpleLabelRenderer() {
            if (!IsOldVersion)
                return dalraraMap.CreateSimpleLabelRenderer();
            else
                return dalraraMap.CreateSimpleLabelRenderer_Old();
        }

        public EvriDex.ISimpleLineSymbol CreateSimpleLineSymbol() {
            if (!IsOldVersion)
                return dalraraMap.CreateSimpleLineSymbol();
            else
                return dalraraMap.CreateSimpleLineSymbol_Old();
        }

        public EvriDex.ISimpleMarkerSymbol CreateSimpleMarkerSymbol() {
            if (!IsOldVersion)
                return dalraraMap.CreateSimpleMarkerSymbol();
            else
                return dalraraMap.CreateSimpleMarkerSymbol_Old();
        }

        public EvriDex.ISimplePolygonSymbol CreateSimplePolygonSymbol() {
            if (!IsOldVersion)
                return dalraraMap.CreateSimplePolygonSymbol();
            else
                return dalraraMap.CreateSimplePolygonSymbol_Old();
        }

        public EvriDex.ISimpleRenderer CreateSimpleRenderer() {
            if (!IsOldVersion)
                return dalraraMap.CreateSimpleRenderer();
            else
                return dalraraMap.CreateSimpleRenderer_Old();
        }

        public EvriDex.ITextMarkerSymbol CreateTextMarkerSymbol() {
            if (!IsOldVersion)
                return dalraraMap.CreateTextMarkerSymbol();
            else
                return dalraraMap.CreateTextMarkerSymbol_Old();
        }

        public EvriDex.ITextObject CreateTextObject() {
            if (!IsOldVersion)
                return dalraraMap.CreateTextObject();
            else
                return dalraraMap.CreateTextObject_Old();
        }

        public EvriDex.ITextSymbol CreateTextSymbol() {
            if (!IsOldVersion)
                return dalraraMap.CreateTextSymbol();
            else
                return dalraraMap.CreateTextSymbol_Old();
        }

        public EvriDex.ITrueTypeMarkerSymbol CreateTrueTypeMarkerSymbol() {
            if (!IsOldVersion)
                return dalraraMap.CreateTrueTypeMarkerSymbol();
            else
                return dalraraMap.CreateTrueTypeMarkerSymbol_Old();
        }

        /// <summary>
        /// Point1 and Point2 are passed through as plain objects with no type check, so any
        /// conversion or validation is left to the underlying method.
        /// </summary>
        public double Distance(object Point1, object Point2) {
            if (!IsOldVersion)
                return dalraraMap.Distance(Point1, Point2);
            else
                return dalraraMap.Distance_Old(Point1, Point2);
        }

        public bool DoPan(int direction, double step) {
            if (!IsOldVersion)
                return dalraraMap.DoPan(direction, step);
            else
                return dalraraMap.DoPan_Old(direction, step);
        }

        public bool DoZoom(int scaleFactor) {
            if (!IsOldVersion)
                return dalraraMap.DoZoom(scaleFactor);
            else
                return dalraraMap.DoZoom_Old(scaleFactor);
        }

        public bool DoZoomToExtent(object Extent) {
            if (!IsOldVersion)
                return dalraraMap.DoZoomToExtent(Extent);
            else
                return dalraraMap.DoZoomToExtent_Old(Extent);
        }

        public bool DoZoomToFullExtent() {
            if (!IsOldVersion)
                return dalraraMap.DoZoomToFullExtent();
            else
                return dalraraMap.DoZoomToFullExtent_Old();
        }

        public bool DoZoomToScale(double scale) {
            if (!IsOldVersion)
                return dalraraMap.DoZoomToScale(scale);
            else
                return dalraraMap.DoZoomToScale_Old(scale);
        }

        /// <summary>
        /// The device-context handle is an int and is passed through unchanged to the selected
        /// method.
        /// </summary>
        public void DrawToDC(int hDC, short Param) {
            if (!IsOldVersion)
                dalraraMap.DrawToDC(hDC, Param);
            else
                dalraraMap.DrawToDC_Old(hDC, Param);
        }

        public stdole.StdPicture DrawToPicture(short Param) {
            if (!IsOldVersion)
                return dalraraMap.DrawToPicture(Param);
            else
                return dalraraMap.DrawToPicture_Old(Param);
        }

        public EvriDex.IEnvelope Extent {
            get { return dalraraMap.Extent; }
            set { dalraraMap.Extent = value; }
        }

        /// <summary>
        /// pResult is passed by reference to whichever method is chosen, so the caller sees any
        /// value that method writes into it, as well as the returned layer.
        /// </summary>
        public EvriDex.ILayer FindAddress(int StreetCode, string Number, ref int pResult) {
            if (!IsOldVersion)
                return dalraraMap.FindAddress(StreetCode, Number, ref pResult);
            else
                return dalraraMap.FindAddress_Old(StreetCode, Number, ref pResult);
        }

        /// <summary>
        /// Same dispatch as FindAddress, but without the ref result argument.
        /// </summary>
        public EvriDex.ILayer FindAddress2(int StreetCode, string Number) {
            if (!IsOldVersion)
                return dalraraMap.FindAddress2(StreetCode, Number);
            else
                return dalraraMap.FindAddress2_Old(StreetCode, Number);
        }

        public EvriDex.IPointObject FromMapPoint(double x, double y) {
            if (!IsOldVersion)
                return dalraraMap.FromMapPoint(x, y);
            else
                return dalraraMap.FromMapPoint_Old(x, y);
        }

        /// <summary>
        /// The old path has no counterpart to call and throws a generic System.Exception instead. A
        /// caller that must run against both releases has to catch it, because nothing else marks
        /// the call as unsupported.
        /// </summary>
        public void GeoToMap(object Point) {
            if (!IsOldVersion) {
                dalraraMap.GeoToMap(Point);
            }
            else {
                // The thrown type is the base System.Exception, so a catch block cannot tell this
                // case apart from other failures by type, only by message.
                throw new Exception("The method or operation is not supported by this Dalrara version.");
            }
        }

        public string GetHTMLAreaItems(string LayerName, string InfoFields, string HlinkField, string OnClickString, short ShowFieldNames) {
            if (!IsOldVersion)
                return dalraraMap.GetHTMLAreaItems(LayerName, InfoFields, HlinkField, OnClickString, ShowFieldNames);
            else
                return dalraraMap.GetHTMLAreaItems_Old(LayerName, InfoFields, HlinkField, OnClickString, ShowFieldNames);
        }

        public string GetImageFileName() {
            if (!IsOldVersion)
                return dalraraMap.GetImageFileName();
            else
                return dalraraMap.GetImageFileName_Old();
        }

        /// <summary>
        /// Throws on the old path, while the Route property below forwards to dalraraMap.Route with
        /// no version check at all.
        /// </summary>
        public EvriDex.IRoute GetRouteObject() {
            if (!IsOldVersion) {
                return dalraraMap.GetRouteObject();
            }
            else {
                throw new Exception("The method or operation is not supported by this Dalrara version.");
            }
        }

        public double GetZoomLevel(short maxLevel) {
            if (!IsOldVersion)
                return dalraraMap.GetZoomLevel(maxLevel);
            else
                return dalraraMap.GetZoomLevel_Old(maxLevel);
        }

        public int GraphicsQuality {
            get { return dalraraMap.GraphicsQuality; }
            set { dalraraMap.GraphicsQuality = value; }
        }

        public int Height {
            get { return dalraraMap.Height; }
            set { dalraraMap.Height = value; }
        }

        public int ImageType {
            get { return dalraraMap.ImageType; }
            set { dalraraMap.ImageType = value; }
        }

        public EvriDex.ILayers Layers {
            get { return dalraraMap.Layers; }
            set { dalraraMap.Layers = value; }
        }

        public bool LoadByName(string MapName) {
            if (!IsOldVersion)
                return dalraraMap.LoadByName(MapName);
            else
                return dalraraMap.LoadByName_Old(MapName);
        }

        public bool LoadMap(string MapFileName) {
            if (!IsOldVersion)
                return dalraraMap.LoadMap(MapFileName);
            else
                return dalraraMap.LoadMap_Old(MapFileName);
        }

        /// <summary>
        /// This is the same member that IsOldVersion reads as its probe. On the old path the probe
        /// has already failed, so both accessors throw the generic exception here instead of
        /// touching the underlying member again.
        /// </summary>
        public object MapLimits {
            get {
                if (!IsOldVersion) {
                    return dalraraMap.MapLimits;
                }
                else {
                    throw new Exception("The method or operation is not supported by this Dalrara version.");
                }
            }
            // The setter also consults IsOldVersion first, so if the version is not yet known,
            // setting MapLimits causes a read of MapLimits before the write happens.
            set {
                if (!IsOldVersion) {
                    dalraraMap.MapLimits = value;
                }
                else {
                    throw new Exception("The method or operation is not supported by this Dalrara version.");
                }
            }
        }

        /// <summary>
        /// Same pattern as GeoToMap: forwarded only on the new path, and a generic exception on the
        /// old one.
        /// </summary>
        public void MapToGeo(object Point) {
            if (!IsOldVersion) {
                dalraraMap.MapToGeo(Point);
            }
            else {
                throw new Exception("The method or operation is not supported by this Dalrara version.");
            }
        }

        public int MapUnits {
            get { return dalraraMap.MapUnits; }
            set { dalraraMap.MapUnits = value; }
        }

        public string OutputDirectory {
            get { return dalraraMap.OutputDirectory; }
            set { dalraraMap.OutputDirectory = value; }
        }

        public string ProgramDirectory {
            get { return dalraraMap.ProgramDirectory; }
            set { dalraraMap.ProgramDirectory = value; }
        }

        /// <summary>
        /// Refresh and RefreshPreview each return the bool from the selected method without
        /// interpreting it.
        /// </summary>
        public bool Refresh() {
            if (!IsOldVersion)
                return dalraraMap.Refresh();
            else
                return dalraraMap.Refresh_Old();
        }

        public bool RefreshPreview() {
            if (!IsOldVersion)
                return dalraraMap.RefreshPreview();
            else
                return dalraraMap.RefreshPreview_Old();
        }

        /// <summary>
        /// Forwarded directly on both releases, unlike GetRouteObject above.
        /// </summary>
        public EvriDex.IRoute Route {
            get { return dalraraMap.Route; }
            set { dalraraMap.Route = value; }
        }

        /// <summary>
        /// Layer is an untyped object and OnlyOne is a short, and both are handed unchanged to the
        /// selected method. The returned layer is the raw EvriDex object.
        /// </summary>
        public EvriDex.ILayer SelectByPoint(object Layer, int x, int y, int SearchRadius, short OnlyOne) {
            if (!IsOldVersion)
                return dalraraMap.SelectByPoint(Layer, x, y, SearchRadius, OnlyOne);
            else
                return dalraraMap.SelectByPoint_Old(Layer, x, y, SearchRadius, OnlyOne);
        }

        /// <summary>
        /// newLevel and maxLevel reach the selected method as given, with no range check in this
        /// wrapper.
        /// </summary>
        public bool SetZoomLevel(short newLevel, short maxLevel) {
            if (!IsOldVersion)
                return dalraraMap.SetZoomLevel(newLevel, maxLevel);
            else
                return dalraraMap.SetZoomLevel_Old(newLevel, maxLevel);
        }

        public string ShortcutDirectory {
            get { return dalraraMap.ShortcutDirectory; }
            set { dalraraMap.ShortcutDirectory = value; }
        }

        public EvriDex.IMapShortcuts Shortcuts {
            get { return dalraraMap.Shortcuts; }
            set { dalraraMap.Shortcuts = value; }
        }

        public bool ShowScaleBar {
            get { return dalraraMap.ShowScaleBar; }
            set { dalraraMap.ShowScaleBar = value; }
        }

        public string StreetCodeField {
            get { return dalraraMap.StreetCodeField; }
            set { dalraraMap.StreetCodeField = value; }
        }

        public string StreetLayerName {
            get { return dalraraMap.StreetLayerName; }
            set { dalraraMap.StreetLayerName = value; }
        }
        
        public string StreetNameField {
            get { return dalraraMap.StreetNameField; }
            set { dalraraMap.StreetNameField = value; }
        }

        public EvriDex.IPointObject ToMapPoint(int x, int y) {
            if (!IsOldVersion)
                return dalraraMap.ToMapPoint(x, y);
            else
                return dalraraMap.ToMapPoint_Old(x, y);
        }

        public int Width {
            get { return dalraraMap.Width; }
            set { dalraraMap.Width = value; }
        }

        public bool ZoomToFeatures(object Layer, string Field, string Values) {
            if (!IsOldVersion)
                return dalraraMap.ZoomToFeatures(Layer, Field, Values);
            else
                return dalraraMap.ZoomToFeatures_Old(Layer, Field, Values);
        }

        /// <summary>
        /// The lowercase name is kept as it is because it forwards to the member of the same name
        /// on IDalraraMap.
        /// </summary>
        public double scale {
            get { return dalraraMap.scale; }
            set { dalraraMap.scale = value; }
        }

        /// <summary>
        /// Static and never reset, so after the first probe the result holds for all instances for
        /// as long as the class stays loaded, even for a later instance that wraps a map from the
        /// other release.
        /// </summary>
        private static bool versionChecked = false;

        /// <summary>
        /// Trace: the first call from instance A finds versionChecked false and reads A's
        /// MapLimits. If the read returns, isOldVersion becomes false; if it throws, isOldVersion
        /// becomes true. In both cases versionChecked becomes true, so a later call from instance B
        /// skips the probe and returns A's result.
        /// </summary>
        private bool IsOldVersion {
            get {
                // Only this first check runs the probe. Every later call costs just a static field
                // read.
                if (!versionChecked) {
                    try {
                        // The value is thrown away; the read only tests whether MapLimits is
                        // available. Any exception of any type, even one with an unrelated cause
                        // such as a null dalraraMap, marks the release as old.
                        object dummy = dalraraMap.MapLimits;
                        // Reached only when the read did not throw, which is the one case that
                        // selects the plain methods.
                        isOldVersion = false;
                        versionChecked = true;
                    } catch {
                        // A catch with no exception filter, so every exception, whatever its
                        // cause, sends all version-dependent calls to the _Old methods.
                        isOldVersion = true;
                        versionChecked = true;
                    }
                }
                // This returns the cached value on every call, including the call that has just
                // run the probe.
                return isOldVersion;
            }
        }
    }
}
