using GH1x00Configurator.Common.Messages;

namespace GH1x00Configurator.GPS.Protocol
{
    /// <summary>
    /// Parses the AM1 section into a AM1 entry.
    /// </summary>
    internal class ConfigAm1Parser : SingleSectionParser
    {
        public ConfigAm1Parser() : base(ConfigMessageType.AM1, "AM1") { }
    }
}
