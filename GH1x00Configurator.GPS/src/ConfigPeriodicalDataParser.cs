using GH1x00Configurator.Common.Messages;

namespace GH1x00Configurator.GPS.Protocol
{
    /// <summary>
    /// Parses the PD section into a PD entry.
    /// </summary>
    internal class ConfigPeriodicalDataParser : SingleSectionParser
    {
        public ConfigPeriodicalDataParser() : base(ConfigMessageType.PD, "PD") { }
    }
}
