using GH1x00Configurator.Common.Messages;

namespace GH1x00Configurator.GPS.Protocol
{
    /// <summary>
    /// Parses the SRV section into a Server entry.
    /// </summary>
    internal class ConfigServerParser : SingleSectionParser
    {
        public ConfigServerParser() : base(ConfigMessageType.Server, "SRV") { }
    }
}
