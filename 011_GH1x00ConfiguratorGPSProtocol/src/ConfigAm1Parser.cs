using System.Text.RegularExpressions;
using GH1x00Configurator.Common.Messages;
using GH1x00Configurator.GPS.Protocol.Messages;

namespace GH1x00Configurator.GPS.Protocol
{
    /// <summary>
    /// Parses the AM1 section into a AM1 entry holding its parameters in the order sent.
    /// </summary>
    internal class ConfigAm1Parser : MessageRegex, IMessageParser
    {
        public IResponseMessage ParseMessage(string input)
        {
            var match = Am1MessageRegex.Match(input);
            if (!match.Success) return null;

            // Escaped separators stay inside their parameter.
            string[] confMessage = ParamUtils.BuildParameterList(match.Groups["params"].Value);
            var msg = ConfigMessageBuilder.Create(ConfigMessageType.AM1, "AM1", confMessage);
            return new DefaultConfigResponseMessage(msg);
        }

        static readonly Regex Am1MessageRegex = GetMessageRegex("AM1", @"(?<params>[^\r\n]*)");
    }
}
