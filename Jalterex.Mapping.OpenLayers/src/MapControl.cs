/*
 * Hosts a WinForms WebBrowser that shows an HTML map page and passes calls both ways between .NET
 * and the page's script. The static constructor copies the assembly's embedded resources into the
 * temp folder once per process. Load then points the browser at the copied page and sets this
 * control as ObjectForScripting, so page script can call the public On* methods, which raise .NET
 * events. Outbound calls all go through InvokeScript, which does nothing until the page calls
 * OnMapLoadCompleted, and which moves each call to the UI thread. Results come back as ids,
 * booleans or "a;b" strings that are parsed with the invariant culture.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Jalterex.Gps;
using Jalterex.Logging;
using Jalterex.Mapping.Properties;

namespace Jalterex.Mapping.OpenLayers
{
	/// <summary>
	/// ObjectForScripting requires a COM-visible class, so without this attribute the page script
	/// could not call back into this control.
	/// </summary>
	[ComVisible(true)]
	public class MapControl : UserControl
	{
		/// <summary>
		/// Sent with every AddPushpin script call as the ShowInfoForAllStops argument.
		/// </summary>
		public bool ShowInfoForAllStops { get; set; }

		/// <summary>
		///     Creates the new instance of <see cref="MapControl" /> class.
		/// </summary>
		public MapControl()
		{
			ShowInfoForAllStops = false;

			// Creates webBrowser, so it must run before the two lines below touch it.
			InitializeComponent();

			webBrowser.ScriptErrorsSuppressed = true;
			webBrowser.IsWebBrowserContextMenuEnabled = false;

			if (Log.IsInfoEnabled)
				Log.InfoFormat("Internet Explorer version: {0}", webBrowser.Version);

			// Supplies the icon size and path that AddPushpin sends to the page, with PNG as the
			// symbol format.
			_iconProvider = new IconProvider(null, CompatibleSymbolFormat.Png, null, null, null);
		}

		public MapControl(IMapSettings settings)
			: this()
		{
			// Read in OnMapDocumentCompleted for the map options and layer that InitMap passes to
			// the page's Load function.
			_settings = settings;
		}

		public event OperationProgressHandler OperationProgressEvent;
		public event MapClickEventHandler MapClick;
		public event MapClickEventHandler MapDoubleClick;
		public event EventHandler<GeoFenceZoneSelectedEventArgs> GeofencingZoneSelected;
		public event EventHandler<PopupBalloonShownEventArgs> PopupBalloonShown;
		public event EventHandler<AddPushpinToMyLocationEventArgs> AddToMyLocationPushPinMouseDown;

		/// <summary>
		/// The delegate is kept in an explicit field so OnContextMenuItemClick can test it for null
		/// and call it directly.
		/// </summary>
		public event EventHandler<MapContextMenuItemClickEventArgs> MapContextMenuItemClick
		{
			// ReSharper disable RedundantNameQualifier
			add { System.EventHandler<MapContextMenuItemClickEventArgs> dummy = _mapContextMenuItemClick; _mapContextMenuItemClick += value; }
			// ReSharper restore RedundantNameQualifier
			remove { _mapContextMenuItemClick -= value; }
		}

		protected virtual void OnOperationProgressEvent(OperationProgressEventArgs args)
		{
			if (OperationProgressEvent != null)
				OperationProgressEvent(this, args);
		}

		/// <summary>
		/// Public so the page script can report progress through ObjectForScripting.
		/// </summary>
		public void OnOperationProgressEvent(int percentDone, string message)
		{
			OnOperationProgressEvent(new OperationProgressEventArgs(percentDone, message));
		}

		/// <summary>
		/// Called from page script. It returns at once when no handler is attached, and otherwise
		/// wraps lat and lon in a GpsLocation for the event.
		/// </summary>
		public void OnContextMenuItemClick(double lat, double lon, int x, int y)
		{
			if (_mapContextMenuItemClick == null)
				return;

			MapContextMenuItemClickEventArgs args = new MapContextMenuItemClickEventArgs(string.Empty, new GpsLocation(lat, lon), new Point());
			_mapContextMenuItemClick(this, args);
		}

		/// <summary>
		/// Called by the page when the map is ready. This is the only place MapEnabled becomes
		/// true, so until then every InvokeScript call returns null and map operations do nothing.
		/// </summary>
		public void OnMapLoadCompleted()
		{
			MapEnabled = true;
			UpdateMapSize();
		}

		/// <summary>
		/// Returns the id the page assigns to the pushpin, or -1 for a null pushpin. Before the map
		/// is enabled the script result is null, and Convert.ToInt32(null) gives 0. The size falls
		/// back to 16x16 when the provider has none. Newlines become &lt;br/&gt; because the
		/// details are shown as HTML. The three BalloonState comparisons reach the script as three
		/// flags, and at most one of them is true.
		/// </summary>
		public int AddPushpin(Pushpin pushpin, bool center, bool optimizedMapCentering, int optimizedMapCenteringMargin)
		{
			if (pushpin == null)
				return -1;

			Size pushpinSize = _iconProvider.GetIconSize(pushpin) ?? new Size(16, 16);
			string pushpinIconPath = _iconProvider.GetIconPath(pushpin);

			var result = InvokeScript("AddPushpin",
				pushpinSize.Width, pushpinSize.Height,
				pushpin.Location.Lat, pushpin.Location.Long,
				pushpinIconPath, pushpin.Title, pushpin.Details.Replace("\n", "<br/>"),
				center,
				pushpin.BalloonState == BalloonState.Balloon,
				pushpin.BalloonState == BalloonState.None,
				pushpin.BalloonState == BalloonState.Name,
				optimizedMapCentering,
				optimizedMapCenteringMargin, ShowInfoForAllStops, pushpin.PushpinType);

			return Convert.ToInt32(result, NumberFormatInfo.InvariantInfo);
		}

		/// <summary>
		/// The script answers "x;y" in client pixels, which are turned into screen coordinates. For
		/// example "120;45" becomes PointToScreen(120, 45). "0;0", a missing result or an
		/// unparsable one all give Point.Empty.
		/// </summary>
		public Point GetPushpinLocation(int pushpinId)
		{
			object result = InvokeScript("GetPushpinLocation", pushpinId);
			string[] p = (result ?? string.Empty).ToString().Split(';');
			int x, y;
			if (p.Length >= 2 && int.TryParse(p[0], out x) && int.TryParse(p[1], out y))
			{
				if (x != 0 || y != 0)
				{
					return PointToScreen(new Point(x, y));
				}
			}

			return Point.Empty;
		}

		/// <summary>
		/// Takes a screen point and turns it into client pixels for the script. "51.5;-0.12" is
		/// parsed with the invariant culture whatever the user's decimal separator. Returns null
		/// when the map is not ready or the reply is malformed.
		/// </summary>
		public IGpsLocation PointToGps(Point point)
		{
			point = PointToClient(point);
			object result = InvokeScript("PixelToGps", point.X, point.Y);
			string[] p = (result ?? string.Empty).ToString().Split(';');
			double lat, lon;
			if (p.Length >= 2
				&& double.TryParse(p[0], NumberStyles.Float, CultureInfo.InvariantCulture, out lat)
				&& double.TryParse(p[1], NumberStyles.Float, CultureInfo.InvariantCulture, out lon))
				return new GpsLocation(lat, lon);
			return null;
		}

		/// <summary>
		/// The reverse of PointToGps: it returns screen coordinates. Unlike GetPushpinLocation, a
		/// "0;0" reply is accepted as a real point.
		/// </summary>
		public Point GpsToPoint(IGpsLocation location)
		{
			object result = InvokeScript("GpsToPixel", location.Lat, location.Long);
			string[] p = (result ?? string.Empty).ToString().Split(';');
			int x, y;
			if (p.Length >= 2 && int.TryParse(p[0], out x) && int.TryParse(p[1], out y))
				return PointToScreen(new Point(x, y));
			return Point.Empty;
		}

		/// <summary>
		/// Convert.ToBoolean(null) is false, so this reports false while the map is not enabled.
		/// </summary>
		public bool ClearPushpin(int pushpinId)
		{
			object result = InvokeScript("DeletePushpin", pushpinId);
			return Convert.ToBoolean(result, CultureInfo.InvariantCulture);
		}

		public void ClearAllPushpins()
		{
			InvokeScript("DeleteAllPushpins");
		}

		public void ShowAllPushpins()
		{
			InvokeScript("ShowAllPushpins");
		}

		/// <summary>
		/// The polyline is serialized by PolylineUtilities. A null script result, as before map
		/// load, gives -1.
		/// </summary>
		public int AddPolyline(Polyline polyline, bool zoom)
		{
			string s = PolylineUtilities.ConvertToString(polyline);
			object result = InvokeScript("AddPolylineWithSegments", s, zoom);
			if (result == null)
				return -1;
			return Convert.ToInt32(result);

		}

		/// <summary>
		/// Serializes each ring with the single-ring overload and wraps them, so two rings give
		/// "[[...], [...]]".
		/// </summary>
		private string CoordinatesToJson(IEnumerable<ICollection<IGpsLocation>> locations)
		{
			string[] polygons = locations.Select(CoordinatesToJson).ToArray();
			string jsonLocations = "[" + string.Join(", ", polygons) + "]";
			return jsonLocations;
		}

		private string CoordinatesToJson(IEnumerable<IGpsLocation> locations)
		{
			// x carries longitude and y latitude, and the doubled braces print literal braces. Lat
			// 50.1 and Long 14.4 give "{ x: 14.4, y: 50.1 }". An empty sequence gives "[]".
			string[] points = locations.Select(x => string.Format(CultureInfo.InvariantCulture, "{{ x: {0}, y: {1} }}", x.Long, x.Lat)).ToArray();
			string jsonLocations = "[" + string.Join(", ", points) + "]";
			return jsonLocations;
		}

		public bool ClearPolyline(int polylineId)
		{
			object result = InvokeScript("DeletePolyline", polylineId);
			return Convert.ToBoolean(result, CultureInfo.InvariantCulture);
		}

		public void ClearPolylines()
		{
			InvokeScript("DeleteAllPolylines");
		}

		/// <summary>
		/// The page receives the line colour as a hex string from the ToHexString extension.
		/// </summary>
		public void EnterGeofenceCaptureMode(GeoFenceZoneType geofenceZoneType, Color lineColor, int lineWidth)
		{
			InvokeScript("EnterGeofenceCaptureMode", geofenceZoneType, lineColor.ToHexString(), lineWidth);
		}

		public void ExitGeofenceCaptureMode()
		{
			InvokeScript("ExitGeofenceCaptureMode");
		}

		/// <summary>
		/// Each colour is split into a hex string and an opacity. The fill values go to the script
		/// before the line values, which is the reverse of this method's parameter order.
		/// </summary>
		public int AddRectangle(double ltX, double ltY, double rbX, double rbY, bool zoom, Color color, Color fillColor, int lineWidth, string rectangleName = null)
		{
			object result = InvokeScript("AddRectangle3",
				ltX,
				ltY,
				rbX,
				rbY,
				zoom,
				fillColor.ToHexString(),
				fillColor.GetOpacity(),
				color.ToHexString(),
				color.GetOpacity(),
				lineWidth,
				rectangleName);

			return Convert.ToInt32(result, NumberFormatInfo.InvariantInfo);
		}

		public bool ClearRectangle(int rectangleId)
		{
			object result = InvokeScript("DeleteRectangle", rectangleId);
			return Convert.ToBoolean(result, CultureInfo.InvariantCulture);
		}

		public void ClearAllRectangles()
		{
			InvokeScript("DeleteAllRectangles");
		}

		/// <summary>
		/// The radius is passed on unchanged. A null script result gives -1.
		/// </summary>
		public int AddCircle(double latitude, double longitude, double radius, bool zoom, Color color, Color fillColor, int lineWidth, string circleName = null)
		{
			object result = InvokeScript("AddCircle3", latitude, longitude, radius, zoom, fillColor.ToHexString(), fillColor.GetOpacity(), color.ToHexString(), color.GetOpacity(), lineWidth, circleName);
			if (result != null)
				return Convert.ToInt16(result, NumberFormatInfo.InvariantInfo);
			return -1;
		}

		public bool ClearCircle(int circleId)
		{
			object result = InvokeScript("DeleteCircle", circleId);
			return Convert.ToBoolean(result, CultureInfo.InvariantCulture);
		}

		public void ClearAllCircles()
		{
			InvokeScript("DeleteAllCircles");
		}

		/// <summary>
		/// The vertices are sent as one JSON ring, and the returned id identifies the shape for
		/// ClearPolygon. A null result gives -1.
		/// </summary>
		public int AddPolygon(ICollection<IGpsLocation> polygon, bool zoom, Color color, Color fillColor, int lineWidth, string polygonName = null, double[] center = null)
		{
			string s = CoordinatesToJson(polygon);
			object result = InvokeScript("AddPolygonWithPoints3",
				s, zoom,
				fillColor.ToHexString(),
				fillColor.GetOpacity(),
				color.ToHexString(),
				color.GetOpacity(),
				lineWidth,
				polygonName);
			if (result == null)
				return -1;
			return Convert.ToInt32(result);
		}

		public bool ClearPolygon(int polygonId)
		{
			object result = InvokeScript("DeletePolygon", polygonId);
			return Convert.ToBoolean(result, CultureInfo.InvariantCulture);
		}

		public void ClearAllPolygons()
		{
			InvokeScript("DeleteAllPolygons");
		}

		public int AddRoadPolygon(ICollection<IGpsLocation> roadCoords, bool zoom, Color color, Color fillColor, int lineWidth, float diameter, string zoneName = null)
		{
			// NetTopologySuiteHelper.CreatePolygon turns the road centre line and diameter into
			// polygon rings, which are sent as a JSON array of rings.
			IEnumerable<ICollection<IGpsLocation>> polygon = NetTopologySuiteHelper.CreatePolygon(roadCoords, diameter);
			string s = CoordinatesToJson(polygon);
			// ReSharper disable once RedundantArgumentDefaultValue
			object result = InvokeScript("AddRoadPolygonWithPoints",
				s, false,
				fillColor.ToHexString(),
				fillColor.GetOpacity(),
				color.ToHexString(),
				color.GetOpacity(),
				lineWidth,
				zoneName);
			if (result == null)
				return -1;

			return Convert.ToInt32(result);
		}

		public bool ClearRoadPolygon(int polygonId)
		{
			object result = InvokeScript("DeleteRoadPolygon", polygonId);
			return Convert.ToBoolean(result, CultureInfo.InvariantCulture);
		}

		public void ClearAllRoadPolygons()
		{
			InvokeScript("DeleteAllRoadPolygons");
		}

		/// <summary>
		/// One script call removes every kind of shape and pushpin the page holds.
		/// </summary>
		public void ClearAll()
		{
			InvokeScript("DeleteAll");
		}

		/// <summary>
		/// Called from page script with pixel coordinates and the clicked position. The event args
		/// take longitude before latitude.
		/// </summary>
		public void OnMapClick(int x, int y, double longitude, double latitude, int mouseButton, bool shiftKey, bool ctrlKey)
		{
			OnMapClick(new MapClickEventArgs(longitude, latitude, new MouseEventArgs(MouseButtons.Left, 1, x, y, 0), shiftKey, ctrlKey));
		}

		public void OnMapDoubleClick(int x, int y, double longitude, double latitude, int mouseButton, bool shiftKey, bool ctrlKey)
		{
			OnMapDoubleClick(new MapClickEventArgs(longitude, latitude, new MouseEventArgs(MouseButtons.Left, 1, x, y, 0), shiftKey, ctrlKey));
		}

		/// <summary>
		/// Processes zone selection made on map.
		/// </summary>
		/// <param name="x1">X1 coordinate (longitude)</param>
		/// <param name="y1">Y1 coordinate (latitude)</param>
		/// <param name="x2">X2 coordinate (longitude)</param>
		/// <param name="y2">Y2 coordinate (latitude)</param>
		public void OnRectangleZoneSelected(double x1, double y1, double x2, double y2)
		{
			// The page sends x as longitude and y as latitude, while GpsLocation takes latitude
			// first, so the pairs are swapped here.
			OnGeofencingZoneSelected(new GeoFenceZoneSelectedEventArgs(new GpsLocation(y1, x1), new GpsLocation(y2, x2)));
		}

		/// <summary>
		/// Processes zone selection made on map.
		/// </summary>
		/// <param name="x">X coordinate (longitude)</param>
		/// <param name="y">Y coordinate (latitude)</param>
		/// <param name="radius">Radius of selected geofence zone in meters</param>
		public void OnCircleZoneSelected(double x, double y, double radius)
		{
			OnGeofencingZoneSelected(new GeoFenceZoneSelectedEventArgs(new GpsLocation(y, x), radius));
		}

		/// <summary>
		/// Collects points from OnPolygonZonePointAdded until OnPolygonZoneSelected raises the
		/// event and empties the list, so the page must send every point before the final call.
		/// </summary>
		private readonly List<IGpsLocation> _tmpSelectedPolygonPoints = new List<IGpsLocation>();

		/// <summary>
		/// Processes polygon geofence point selection made on map.
		/// </summary>
		/// <param name="x">X coordinate (longitude)</param>
		/// <param name="y">Y coordinate (latitude)</param>
		public void OnPolygonZonePointAdded(double x, double y)
		{
			_tmpSelectedPolygonPoints.Add(new GpsLocation(y, x));
		}

		/// <summary>
		/// Processes polygon geofence zone selection made on map.
		/// </summary>
		public void OnPolygonZoneSelected()
		{
			// The list is cleared only after the handlers return, so handlers see all the points
			// during the event.
			var eventArgs = new GeoFenceZoneSelectedEventArgs(_tmpSelectedPolygonPoints, GeoFenceZoneType.Polygon);
			OnGeofencingZoneSelected(eventArgs);
			_tmpSelectedPolygonPoints.Clear();
		}

		/// <summary>
		/// Collects road points in the same way, between OnRoadZonePointAdded and
		/// OnRoadZoneSelected.
		/// </summary>
		private readonly List<IGpsLocation> _tmpSelectedRoadPoints = new List<IGpsLocation>();

		/// <summary>
		/// Processes road geofence zone point selection made on map.
		/// </summary>
		/// <param name="x">X coordinate (longitude)</param>
		/// <param name="y">Y coordinate (latitude)</param>
		public void OnRoadZonePointAdded(double x, double y)
		{
			_tmpSelectedRoadPoints.Add(new GpsLocation(y, x));
		}

		/// <summary>
		/// Processes road geofence zone selection made on map.
		/// </summary>
		public void OnRoadZoneSelected()
		{
			var eventArgs = new GeoFenceZoneSelectedEventArgs(_tmpSelectedRoadPoints, GeoFenceZoneType.Road);
			OnGeofencingZoneSelected(eventArgs);
			_tmpSelectedRoadPoints.Clear();
		}

		#region UI

		private readonly IconProvider _iconProvider;
		/// <summary>
		/// Stripped from resource names before their remaining dots are turned into folders.
		/// </summary>
		private const string ResourcePrefix = "Jalterex.Mapping.OpenLayers.";
		/// <summary>
		/// This resource is written to the random temp file name below instead of a path built from
		/// its name.
		/// </summary>
		private const string MapPageResource = ResourcePrefix + "Map2.htm";
		private static readonly string OutputLocation = System.IO.Path.GetTempPath();
		/// <summary>
		/// Static, so the random name is picked once per process. Every instance, and Reload, use
		/// the same page file.
		/// </summary>
		private static readonly string MapPageOutputFileName = System.IO.Path.ChangeExtension(System.IO.Path.GetRandomFileName(), ".htm");
		private static readonly string MapPageOutputFilePath = System.IO.Path.Combine(OutputLocation, MapPageOutputFileName);
		private static readonly ILog Log = LogManager.GetLogger(typeof(MapControl));
		private IGpsLocation _defaultLocation;
		/// <summary>
		/// Together with _defaultLocation, this is the view that OnMapDocumentCompleted restores
		/// after each page load.
		/// </summary>
		private int _defaultZoomLevel = 0;
		private readonly IMapSettings _settings;
		private bool _showAddressOnMap;
		private EventHandler<MapContextMenuItemClickEventArgs> _mapContextMenuItemClick;

		/// <summary>
		/// Runs once before first use and copies every manifest resource except .resources files
		/// into the temp folder in 4096-byte chunks. Because the try wraps the whole loop, one
		/// failure stops the remaining copies. The exception is logged and swallowed, so the
		/// control can still be created.
		/// </summary>
		static MapControl()
		{
			Assembly assembly = Assembly.GetExecutingAssembly();
			try
			{
				string[] resources = assembly.GetManifestResourceNames();
				foreach (string resource in resources)
				{
					string outputFileName = GetOutputFileName(resource);
					if (string.IsNullOrEmpty(outputFileName))
					{
						Log.DebugFormat("Skipping resource \"{0}\"", resource);
						continue;
					}

					using (Stream input = assembly.GetManifestResourceStream(resource))
					{
						if (input == null)
						{
							Log.InfoFormat("Unable to open resource \"{0}\"", resource);
							continue;
						}

						// FileMode.Create overwrites a file left from an earlier run.
						using (FileStream output = OpenOutputStream(outputFileName))
						{
							byte[] buf = new byte[4096];
							while (true)
							{
								int count = input.Read(buf, 0, buf.Length);
								if (count <= 0)
									break;
								output.Write(buf, 0, count);
							}
						}
						Log.DebugFormat("Resource \"{0}\" copied to \"{1}\"", resource, outputFileName);
					}
				}
			}
			catch (Exception ex)
			{
				Log.ErrorFormat("Unable to copy OpenLayers maps to temporary location. {0}", ex);
			}
		}

		private static FileStream OpenOutputStream(string filename)
		{
			// Creates missing parent folders before opening the file.
			string dir = System.IO.Path.GetDirectoryName(filename);
			if (!string.IsNullOrEmpty(dir) && !Directory.Exists(dir))
				CreateDirectory(dir);
			return File.Open(filename, FileMode.Create, FileAccess.ReadWrite, FileShare.None);
		}

		/// <summary>
		/// Recurses to the root first, so folders are created from the outermost inward. It stops
		/// at an empty path or an existing folder.
		/// </summary>
		private static void CreateDirectory(string directory)
		{
			if (string.IsNullOrEmpty(directory) || Directory.Exists(directory))
				return;
			CreateDirectory(System.IO.Path.GetDirectoryName(directory));
			Directory.CreateDirectory(directory);
		}

		/// <summary>
		/// Maps a resource name to a file path, or returns null to skip it. The prefix is stripped
		/// and dots in the name become folders. For example,
		/// "Jalterex.Mapping.OpenLayers.img.marker.png" becomes "&lt;temp&gt;/img/marker.png".
		/// "lib.jquery.min.js" becomes "lib/jquery/min.js", because only the last dot counts as the
		/// extension.
		/// </summary>
		private static string GetOutputFileName(string resource)
		{
			// Checked before the prefix is stripped, so the map page keeps its random name.
			if (resource == MapPageResource)
				return MapPageOutputFilePath;
			if (resource.StartsWith(ResourcePrefix))
				resource = resource.Substring(ResourcePrefix.Length);

			string ext = System.IO.Path.GetExtension(resource);
			// Compiled .resources files are not copied to disk.
			if (ext == ".resources")
				return null;
			string name = System.IO.Path.GetFileNameWithoutExtension(resource);
			// Only the name part is changed, so the extension keeps its dot.
			if (!string.IsNullOrEmpty(name))
				name = name.Replace('.', '/');
			resource = name + ext;
			return System.IO.Path.Combine(OutputLocation, resource);
		}

		/// <summary>
		/// Setting ObjectForScripting lets the page script call this control's public methods.
		/// </summary>
		private void MapControl_Load(object sender, EventArgs e)
		{
			webBrowser.Url = new Uri(MapPageOutputFilePath);
			webBrowser.ObjectForScripting = this;
		}

		/// <summary>
		/// Fires after every navigation, including Reload. InitMap calls the document directly
		/// because the InvokeScript wrapper returns null until OnMapLoadCompleted has set
		/// MapEnabled.
		/// </summary>
		private void OnMapDocumentCompleted(object sender, WebBrowserDocumentCompletedEventArgs e)
		{
			InitMap(_settings.MapOptions, _settings.Layer, CultureInfo.CurrentUICulture);
			UpdateMapSize();
			InvokeScript("AddScaleLine", true);
			CenterAt(_defaultLocation, _defaultZoomLevel);
		}

		private void InitMap(string options, string layer, CultureInfo language)
		{
			HtmlDocument document = webBrowser.Document;
			if (document == null)
				return;

			// The page's Load function receives the options, the layer and an IETF tag such as
			// "en-US".
			document.InvokeScript("Load", new object[] { options, layer, language.IetfLanguageTag });
		}

		private void OnResize(object sender, EventArgs e)
		{
			UpdateMapSize();
		}

		private void OnNavigating(object sender, WebBrowserNavigatingEventArgs e)
		{
			// Only this exact URL is cancelled and opened in the system's default browser. Every
			// other navigation goes ahead inside the control.
			if (e.Url.AbsoluteUri == "http://openstreetmap.org/")
			{
				e.Cancel = true;
				Process.Start(e.Url.AbsoluteUri);
			}
		}

		public bool MapEnabled { get; private set; }

		public void Print()
		{
			webBrowser.ShowPrintDialog();
		}

		/// <summary>
		/// All outbound calls go through here. It returns null while the map is disabled or the
		/// browser is disposed. The lambda checks again because the browser may be disposed before
		/// Invoke runs it on the UI thread. Invoke waits and returns the script's result.
		/// </summary>
		private object InvokeScript(string scriptName, params object[] args)
		{
			if (!MapEnabled || webBrowser.IsDisposed)
				return null;

			Func<object> invoke = () =>
			{
				if (webBrowser == null || webBrowser.IsDisposed)
					return null;

				HtmlDocument document = webBrowser.Document;
				if (document == null)
					return null;

				return document.InvokeScript(scriptName, args);
			};

			if (!InvokeRequired)
				return invoke();
			return Invoke(invoke);
		}

		private void UpdateMapSize()
		{
		}

		protected virtual void OnMapClick(MapClickEventArgs args)
		{
			if (MapClick != null)
				MapClick(this, args);
		}

		protected virtual void OnMapDoubleClick(MapClickEventArgs args)
		{
			if (MapDoubleClick != null)
				MapDoubleClick(this, args);
		}

		protected virtual void OnGeofencingZoneSelected(GeoFenceZoneSelectedEventArgs args)
		{
			if (GeofencingZoneSelected != null)
				GeofencingZoneSelected(this, args);
		}

		/// <summary>
		/// Unlike the two-argument overload, this leaves the saved default view unchanged.
		/// </summary>
		public void CenterAt(IGpsLocation location)
		{
			InvokeScript("CenterAt", location.Lat, location.Long);
		}

		public void ZoomTo(IGpsLocation topLeft, IGpsLocation bottomRight)
		{
			InvokeScript("ZoomToRectangle", topLeft.Lat, topLeft.Long, bottomRight.Lat, bottomRight.Long);
		}

		/// <summary>
		/// A null location is ignored. The location and zoom are saved even before the map is
		/// enabled, so calling this early sets the view OnMapDocumentCompleted applies.
		/// </summary>
		public void CenterAt(IGpsLocation location, int zoomLevel)
		{
			if (location == null)
				return;

			_defaultLocation = location;
			_defaultZoomLevel = zoomLevel;
			InvokeScript("CenterAt2", location.Lat, location.Long, zoomLevel);
		}

		/// <summary>
		/// Requires exactly two parts: "50.1;14.4" gives GpsLocation(50.1, 14.4). Anything else
		/// gives null.
		/// </summary>
		public IGpsLocation GetCenter()
		{
			object result = InvokeScript("GetCenter");
			string s = (result ?? string.Empty).ToString();
			string[] p = s.Split(';');
			if (p.Length != 2)
				return null;

			double x;
			if (!double.TryParse(p[0], NumberStyles.Float, CultureInfo.InvariantCulture, out x))
				return null;

			double y;
			if (!double.TryParse(p[1], NumberStyles.Float, CultureInfo.InvariantCulture, out y))
				return null;

			return new GpsLocation(x, y);
		}

		/// <summary>
		/// Gives 0 while the map is not enabled, because the script result is then null.
		/// </summary>
		public int GetZoomLevel()
		{
			return Convert.ToInt32(InvokeScript("GetZoomLevel"));
		}

		public void OnAddToMyLocationPushPinMouseDown(string popupId, string html, double lon, double lat)
		{
		}

		protected virtual void OnAddToMyLocationPushPinMouseDown(AddPushpinToMyLocationEventArgs args)
		{
			if (AddToMyLocationPushPinMouseDown != null)
				AddToMyLocationPushPinMouseDown(this, args);
		}

		/// <summary>
		/// Called by page script when a balloon opens. The event args take longitude before
		/// latitude.
		/// </summary>
		public void OnBalloonShown(string popupId, string html, double lon, double lat)
		{
			OnBalloonShown(new PopupBalloonShownEventArgs(popupId, lon, lat, html));
		}

		protected virtual void OnBalloonShown(PopupBalloonShownEventArgs args)
		{
			if (PopupBalloonShown != null)
				PopupBalloonShown(this, args);
		}

		/// <summary>
		/// Adds text to the open balloon that has the given id.
		/// </summary>
		public void AppendBalloonText(string id, string text)
		{
			InvokeScript("AppendBalloonText", id, text);
		}

		/// <summary>
		/// Localized strings the page script asks for through ObjectForScripting.
		/// </summary>
		public string LoadLoadingString()
		{
			return Resources.Loading;
		}

		public string LoadAddressString()
		{
			return Resources.Address;
		}

		/// <summary>
		/// The value is stored even when the script call is skipped before the map loads.
		/// </summary>
		public bool ShowAddressOnMap
		{
			get { return _showAddressOnMap; }
			set
			{
				_showAddressOnMap = value;
				InvokeScript("SetShowAddress", value);
			}
		}

		/// <summary>
		/// The current view is saved only when the center parses, and the zoom is saved along with
		/// it. Navigating to about:blank first makes the second navigation a real page load, so
		/// DocumentCompleted runs again and restores the view.
		/// </summary>
		public void Reload()
		{
			IGpsLocation center = GetCenter();
			int zoomLevel = GetZoomLevel();
			if (center != null)
			{
				_defaultLocation = center;
				_defaultZoomLevel = zoomLevel;
			}

			webBrowser.Navigate("about:blank");
			webBrowser.Navigate(new Uri(MapPageOutputFilePath));
		}
		#endregion

		#region Component Designer generated code

		private IContainer components = null;
		private WebBrowser webBrowser;

		/// <summary>
		/// Disposes the designer container, then the base control.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Designer code that wires DocumentCompleted, Navigating, Resize and Load to the handlers
		/// above.
		/// </summary>
		private void InitializeComponent()
		{
			this.webBrowser = new System.Windows.Forms.WebBrowser();
			this.SuspendLayout();
			// 
			// webBrowser
			// 
			this.webBrowser.AllowWebBrowserDrop = false;
			this.webBrowser.Dock = System.Windows.Forms.DockStyle.Fill;
			this.webBrowser.IsWebBrowserContextMenuEnabled = false;
			this.webBrowser.Location = new System.Drawing.Point(0, 0);
			this.webBrowser.MinimumSize = new System.Drawing.Size(20, 20);
			this.webBrowser.Name = "webBrowser";
			this.webBrowser.ScrollBarsEnabled = false;
			this.webBrowser.Size = new System.Drawing.Size(639, 620);
			this.webBrowser.TabIndex = 0;
			this.webBrowser.DocumentCompleted += new System.Windows.Forms.WebBrowserDocumentCompletedEventHandler(this.OnMapDocumentCompleted);
			this.webBrowser.Navigating += new System.Windows.Forms.WebBrowserNavigatingEventHandler(this.OnNavigating);
			this.webBrowser.Resize += new System.EventHandler(this.OnResize);
			// 
			// MapControl
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.webBrowser);
			this.Name = "MapControl";
			this.Size = new System.Drawing.Size(639, 620);
			this.Load += new System.EventHandler(this.MapControl_Load);
			this.ResumeLayout(false);
		}

		#endregion
	}
}
