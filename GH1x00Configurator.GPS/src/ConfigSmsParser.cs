using GH1x00Configurator.Common.Messages;

namespace GH1x00Configurator.GPS.Protocol
{
    /// <summary>
    /// Parses the SMS section into a SMS entry.
    /// </summary>
    internal class ConfigSmsParser : SingleSectionParser
    {
        public ConfigSmsParser() : base(ConfigMessageType.SMS, "SMS") { }
    }
}
