using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Jalterex.Gps;
using Jalterex.Mapping;

namespace GH1x00Configurator.Common.Mapping
{
    /// <summary>
    /// Holds the maps of the program, one set for geo-fence editing and one for track logs, found
    /// among the map backends beside the exe. Calls given a TypeMap go to every map of that set;
    /// the zone and key events of the maps are passed on as its own.
    /// </summary>
    public class MapsManager
    {
        /// <summary>
        /// Colour and width of the zone outline drawn in geo-fence capture mode.
        /// </summary>
        private static readonly Color CaptureLineColor = Color.Red;
        private const int CaptureLineWidth = 3;

        private static readonly MapsManager defaultInstance = new MapsManager();

        private readonly Dictionary<string, IInterMap> _mapsGeoFence = new Dictionary<string, IInterMap>();
        private readonly Dictionary<string, IInterMap> _mapsLog = new Dictionary<string, IInterMap>();

        public static MapsManager Default
        {
            get { return defaultInstance; }
        }

        /// <summary>
        /// Maps for drawing and showing geo-fence zones, by map ID.
        /// </summary>
        public Dictionary<string, IInterMap> MapsGeoFence
        {
            get { return _mapsGeoFence; }
        }

        /// <summary>
        /// Maps for track logs and positions, by map ID.
        /// </summary>
        public Dictionary<string, IInterMap> MapsLog
        {
            get { return _mapsLog; }
        }

        /// <summary>
        /// Last messages of the objects shown; MapUtils looks up its MessageGoodGps and DATA tables.
        /// </summary>
        public DataSet LastObjectMessages { get; set; }

        /// <summary>
        /// Raised when a zone is drawn on a geo-fence map in capture mode.
        /// </summary>
        public event EventHandler<GeoFenceZoneSelectedEventArgs> GeoFencingZoneEvent;

        /// <summary>
        /// Raised when a key goes down on any map; the sender is the map.
        /// </summary>
        public event KeyEventHandler KeyDownEvent;

        /// <summary>
        /// Loads the maps of one set on first use: every backend MapUtils finds beside the exe,
        /// created with parameters. Later calls return the maps already loaded.
        /// </summary>
        public Dictionary<string, IInterMap> GetAvailableMaps(TypeMap typeMap, Dictionary<string, object> parameters)
        {
            Dictionary<string, IInterMap> maps = GetMaps(typeMap);
            if (maps.Count == 0)
            {
                foreach (KeyValuePair<string, IInterMap> map in Jalterex.Mapping.MapUtils.GetAvailableMaps(AppDomain.CurrentDomain.BaseDirectory, parameters))
                {
                    if (typeMap == TypeMap.GeoFence)
                    {
                        map.Value.GeoFencingZoneEvent += OnGeoFencingZoneEvent;
                    }
                    map.Value.KeyDownEvent += OnKeyDownEvent;
                    maps.Add(map.Key, map.Value);
                }
            }
            return maps;
        }

        /// <summary>
        /// Adds the pushpin to the track log maps and centers them on it.
        /// </summary>
        public void AddPushpin(Pushpin pushpin)
        {
            AddPushpin(pushpin, true);
        }

        public void AddPushpin(Pushpin pushpin, bool center)
        {
            foreach (IInterMap map in _mapsLog.Values)
            {
                map.AddPushpin(pushpin, center);
            }
        }

        public void DrawCircle(TypeMap typeMap, double longitude, double latitude, double radius, bool zoom,
            Color borderLineColor, Color fillColor, int borderLineWidth)
        {
            foreach (IInterMap map in GetMaps(typeMap).Values)
            {
                map.DrawCircle(longitude, latitude, radius, zoom, borderLineColor, fillColor, borderLineWidth);
            }
        }

        public void DrawPolygon(TypeMap typeMap, ICollection<IGpsLocation> polygon, bool zoom,
            Color borderLineColor, Color fillColor, int borderLineWidth)
        {
            foreach (IInterMap map in GetMaps(typeMap).Values)
            {
                map.DrawPolygon(polygon, zoom, borderLineColor, fillColor, borderLineWidth);
            }
        }

        public void ZoomTo(TypeMap typeMap, IGpsLocation topLeft, IGpsLocation bottomRight)
        {
            foreach (IInterMap map in GetMaps(typeMap).Values)
            {
                map.ZoomTo(topLeft, bottomRight);
            }
        }

        public void ClearPushpins(TypeMap typeMap)
        {
            foreach (IInterMap map in GetMaps(typeMap).Values)
            {
                map.ClearPushpins();
            }
        }

        public void ClearPolylines(TypeMap typeMap)
        {
            foreach (IInterMap map in GetMaps(typeMap).Values)
            {
                map.ClearPolylines();
            }
        }

        /// <summary>
        /// Starts drawing a zone of zoneType on the geo-fence maps that support capture mode.
        /// </summary>
        public void EnterGeoFencingCaptureMode(GeoFenceZoneType zoneType)
        {
            foreach (IInterMap map in _mapsGeoFence.Values)
            {
                if (map.SupportsCaptureMode)
                {
                    map.EnterGeoFencingCaptureMode(zoneType, CaptureLineColor, CaptureLineWidth);
                }
            }
        }

        public void ExitGeoFencingCaptureMode()
        {
            foreach (IInterMap map in _mapsGeoFence.Values)
            {
                if (map.SupportsCaptureMode)
                {
                    map.ExitGeoFencingCaptureMode();
                }
            }
        }

        /// <summary>
        /// Closes every loaded map.
        /// </summary>
        public void Close()
        {
            foreach (IInterMap map in _mapsGeoFence.Values)
            {
                map.Close();
            }
            foreach (IInterMap map in _mapsLog.Values)
            {
                map.Close();
            }
        }

        private Dictionary<string, IInterMap> GetMaps(TypeMap typeMap)
        {
            return typeMap == TypeMap.GeoFence ? _mapsGeoFence : _mapsLog;
        }

        private void OnGeoFencingZoneEvent(object sender, GeoFenceZoneSelectedEventArgs e)
        {
            EventHandler<GeoFenceZoneSelectedEventArgs> handler = GeoFencingZoneEvent;
            if (handler != null)
            {
                handler(sender, e);
            }
        }

        private void OnKeyDownEvent(object sender, KeyEventArgs e)
        {
            KeyEventHandler handler = KeyDownEvent;
            if (handler != null)
            {
                handler(sender, e);
            }
        }
    }
}
