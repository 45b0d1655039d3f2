using GH1x00Configurator.Common.Messages;

namespace GH1x00Configurator.GPS.Protocol
{
    /// <summary>
    /// Parses the PTS section into a PTS entry.
    /// </summary>
    internal class ConfigPtsParser : SingleSectionParser
    {
        public ConfigPtsParser() : base(ConfigMessageType.PTS, "PTS") { }
    }
}
