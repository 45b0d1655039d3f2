using GH1x00Configurator.Common.Messages;

namespace GH1x00Configurator.GPS.Protocol
{
    /// <summary>
    /// Parses the MAIN section into a Main entry.
    /// </summary>
    internal class MainMainParser : SingleSectionParser
    {
        public MainMainParser() : base(ConfigMessageType.Main, "MAIN") { }
    }
}
