using GH1x00Configurator.Common.Messages;

namespace GH1x00Configurator.GPS.Protocol
{
    /// <summary>
    /// Parses the TIME section into a TIME entry.
    /// </summary>
    internal class ConfigTimeParser : SingleSectionParser
    {
        public ConfigTimeParser() : base(ConfigMessageType.TIME, "TIME") { }
    }
}
