using GH1x00Configurator.Common.Messages;

namespace GH1x00Configurator.GPS.Protocol
{
    /// <summary>
    /// Parses the GSM section into a GSM entry.
    /// </summary>
    internal class ConfigGsmParser : SingleSectionParser
    {
        public ConfigGsmParser() : base(ConfigMessageType.GSM, "GSM") { }
    }
}
