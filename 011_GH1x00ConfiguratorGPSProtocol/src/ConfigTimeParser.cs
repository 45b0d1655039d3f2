using System.Text.RegularExpressions;
using GH1x00Configurator.Common.Messages;
using GH1x00Configurator.GPS.Protocol.Messages;

namespace GH1x00Configurator.GPS.Protocol
{
    /// <summary>
    /// Parses the TIME section into a TIME entry holding its parameters in the order sent.
    /// </summary>
    internal class ConfigTimeParser : MessageRegex, IMessageParser
    {
        public IResponseMessage ParseMessage(string input)
        {
            var match = TimeMessageRegex.Match(input);
            if (!match.Success) return null;

            // Escaped separators stay inside their parameter.
            string[] confMessage = ParamUtils.BuildParameterList(match.Groups["params"].Value);
            var msg = ConfigMessageBuilder.Create(ConfigMessageType.TIME, "TIME", confMessage);
            return new DefaultConfigResponseMessage(msg);
        }

        static readonly Regex TimeMessageRegex = GetMessageRegex("TIME", @"(?<params>[^\r\n]*)");
    }
}
