using GH1x00Configurator.Common.Messages;

namespace GH1x00Configurator.GPS.Protocol
{
    /// <summary>
    /// Parses the AM2 section into a AM2 entry.
    /// </summary>
    internal class ConfigAm2Parser : SingleSectionParser
    {
        public ConfigAm2Parser() : base(ConfigMessageType.AM2, "AM2") { }
    }
}
