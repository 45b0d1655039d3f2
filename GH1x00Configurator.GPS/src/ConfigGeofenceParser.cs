using GH1x00Configurator.Common.Messages;

namespace GH1x00Configurator.GPS.Protocol
{
    /// <summary>
    /// Parses the GEO section into a GeoFence entry.
    /// </summary>
    internal class ConfigGeofenceParser : SingleSectionParser
    {
        public ConfigGeofenceParser() : base(ConfigMessageType.GeoFence, "GEO") { }
    }
}
