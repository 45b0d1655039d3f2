using GH1x00Configurator.Common.Messages;

namespace GH1x00Configurator.GPS.Protocol
{
    /// <summary>
    /// Parses the CIA section into a CIA entry.
    /// </summary>
    internal class ConfigCiaParser : SingleSectionParser
    {
        public ConfigCiaParser() : base(ConfigMessageType.CIA, "CIA") { }
    }
}
