using GH1x00Configurator.Common.Messages;

namespace GH1x00Configurator.GPS.Protocol
{
    /// <summary>
    /// Parses every CT line into a CT entry.
    /// </summary>
    internal class ConfigCallTableParser : NumberedSectionParser
    {
        public ConfigCallTableParser() : base(ConfigMessageType.CT, "CT") { }
    }
}
