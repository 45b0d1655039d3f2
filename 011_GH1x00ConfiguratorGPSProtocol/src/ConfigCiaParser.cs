using System.Text.RegularExpressions;
using GH1x00Configurator.Common.Messages;
using GH1x00Configurator.GPS.Protocol.Messages;

namespace GH1x00Configurator.GPS.Protocol
{
    /// <summary>
    /// Parses the CIA section into a CIA entry holding its parameters in the order sent.
    /// </summary>
    internal class ConfigCiaParser : MessageRegex, IMessageParser
    {
        public IResponseMessage ParseMessage(string input)
        {
            var match = CiaMessageRegex.Match(input);
            if (!match.Success) return null;

            // Escaped separators stay inside their parameter.
            string[] confMessage = ParamUtils.BuildParameterList(match.Groups["params"].Value);
            var msg = ConfigMessageBuilder.Create(ConfigMessageType.CIA, "CIA", confMessage);
            return new DefaultConfigResponseMessage(msg);
        }

        static readonly Regex CiaMessageRegex = GetMessageRegex("CIA", @"(?<params>[^\r\n]*)");
    }
}
