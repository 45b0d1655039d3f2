using GH1x00Configurator.Common.Messages;

namespace GH1x00Configurator.GPS.Protocol
{
    /// <summary>
    /// Parses the GEN section into a GEN entry.
    /// </summary>
    internal class ConfigGenParser : SingleSectionParser
    {
        public ConfigGenParser() : base(ConfigMessageType.GEN, "GEN") { }
    }
}
