using GH1x00Configurator.Common.Messages;

namespace GH1x00Configurator.GPS.Protocol
{
    /// <summary>
    /// Parses every AOC line into a AOC entry.
    /// </summary>
    internal class ConfigAocParser : NumberedSectionParser
    {
        public ConfigAocParser() : base(ConfigMessageType.AOC, "AOC") { }
    }
}
