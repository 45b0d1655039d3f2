using GH1x00Configurator.Common.Messages;

namespace GH1x00Configurator.GPS.Protocol
{
    /// <summary>
    /// Parses the KT section into a KT entry.
    /// </summary>
    internal class ConfigKeyboardTimingParser : SingleSectionParser
    {
        public ConfigKeyboardTimingParser() : base(ConfigMessageType.KT, "KT") { }
    }
}
