using GH1x00Configurator.Common.Messages;

namespace GH1x00Configurator.GPS.Protocol
{
    /// <summary>
    /// Parses the AM3 section into a AM3 entry.
    /// </summary>
    internal class ConfigAm3Parser : SingleSectionParser
    {
        public ConfigAm3Parser() : base(ConfigMessageType.AM3, "AM3") { }
    }
}
