using GH1x00Configurator.Common.Messages;

namespace GH1x00Configurator.GPS.Protocol
{
    /// <summary>
    /// Parses the GPRS section into a GPRS entry.
    /// </summary>
    internal class ConfigGprsParser : SingleSectionParser
    {
        public ConfigGprsParser() : base(ConfigMessageType.GPRS, "GPRS") { }
    }
}
