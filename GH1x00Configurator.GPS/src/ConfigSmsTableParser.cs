using GH1x00Configurator.Common.Messages;

namespace GH1x00Configurator.GPS.Protocol
{
    /// <summary>
    /// Parses every ST line into a ST entry.
    /// </summary>
    internal class ConfigSmsTableParser : NumberedSectionParser
    {
        public ConfigSmsTableParser() : base(ConfigMessageType.ST, "ST") { }
    }
}
