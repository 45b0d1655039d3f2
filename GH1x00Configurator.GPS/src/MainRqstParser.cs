using GH1x00Configurator.Common.Messages;

namespace GH1x00Configurator.GPS.Protocol
{
    /// <summary>
    /// Parses every RQST line into a MainRqst entry.
    /// </summary>
    internal class MainRqstParser : NumberedSectionParser
    {
        public MainRqstParser() : base(ConfigMessageType.MainRqst, "RQST") { }
    }
}
