using GH1x00Configurator.Common.Messages;

namespace GH1x00Configurator.GPS.Protocol
{
    /// <summary>
    /// Parses the AA section into a AA entry.
    /// </summary>
    internal class ConfigAaParser : SingleSectionParser
    {
        public ConfigAaParser() : base(ConfigMessageType.AA, "AA") { }
    }
}
