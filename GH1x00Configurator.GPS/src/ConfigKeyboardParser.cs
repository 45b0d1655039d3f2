using GH1x00Configurator.Common.Messages;

namespace GH1x00Configurator.GPS.Protocol
{
    /// <summary>
    /// Parses every KEY line into a Keyboard entry.
    /// </summary>
    internal class ConfigKeyboardParser : NumberedSectionParser
    {
        public ConfigKeyboardParser() : base(ConfigMessageType.Keyboard, "KEY") { }
    }
}
