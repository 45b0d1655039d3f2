using System.Text.RegularExpressions;
using GH1x00Configurator.Common.Messages;
using GH1x00Configurator.GPS.Protocol.Messages;

namespace GH1x00Configurator.GPS.Protocol
{
    /// <summary>
    /// Parses the AM3 section into a AM3 entry holding its parameters in the order sent.
    /// </summary>
    internal class ConfigAm3Parser : MessageRegex, IMessageParser
    {
        public IResponseMessage ParseMessage(string input)
        {
            var match = Am3MessageRegex.Match(input);
            if (!match.Success) return null;

            // Escaped separators stay inside their parameter.
            string[] confMessage = ParamUtils.BuildParameterList(match.Groups["params"].Value);
            var msg = ConfigMessageBuilder.Create(ConfigMessageType.AM3, "AM3", confMessage);
            return new DefaultConfigResponseMessage(msg);
        }

        static readonly Regex Am3MessageRegex = GetMessageRegex("AM3", @"(?<params>[^\r\n]*)");
    }
}
