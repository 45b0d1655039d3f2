using GH1x00Configurator.Common.Messages;

namespace GH1x00Configurator.GPS.Protocol
{
    /// <summary>
    /// Parses the GPS section into a GPS entry.
    /// </summary>
    internal class ConfigGpsParser : SingleSectionParser
    {
        public ConfigGpsParser() : base(ConfigMessageType.GPS, "GPS") { }
    }
}
