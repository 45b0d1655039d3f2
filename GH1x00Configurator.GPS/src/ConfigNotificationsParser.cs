using GH1x00Configurator.Common.Messages;

namespace GH1x00Configurator.GPS.Protocol
{
    /// <summary>
    /// Parses the NTFY section into a NTFY entry.
    /// </summary>
    internal class ConfigNotificationsParser : SingleSectionParser
    {
        public ConfigNotificationsParser() : base(ConfigMessageType.NTFY, "NTFY") { }
    }
}
