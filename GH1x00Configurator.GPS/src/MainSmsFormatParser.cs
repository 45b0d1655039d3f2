using GH1x00Configurator.Common.Messages;

namespace GH1x00Configurator.GPS.Protocol
{
    /// <summary>
    /// Parses every SF line into a SF entry.
    /// </summary>
    internal class MainSmsFormatParser : NumberedSectionParser
    {
        public MainSmsFormatParser() : base(ConfigMessageType.SF, "SF") { }
    }
}
