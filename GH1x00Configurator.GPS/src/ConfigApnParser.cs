using GH1x00Configurator.Common.Messages;

namespace GH1x00Configurator.GPS.Protocol
{
    /// <summary>
    /// Parses every APN line into a APN entry.
    /// </summary>
    internal class ConfigApnParser : NumberedSectionParser
    {
        public ConfigApnParser() : base(ConfigMessageType.APN, "APN") { }
    }
}
