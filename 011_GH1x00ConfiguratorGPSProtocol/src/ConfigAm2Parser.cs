using System.Text.RegularExpressions;
using GH1x00Configurator.Common.Messages;
using GH1x00Configurator.GPS.Protocol.Messages;

namespace GH1x00Configurator.GPS.Protocol
{
    /// <summary>
    /// Parses the AM2 section into a AM2 entry holding its parameters in the order sent.
    /// </summary>
    internal class ConfigAm2Parser : MessageRegex, IMessageParser
    {
        public IResponseMessage ParseMessage(string input)
        {
            var match = Am2MessageRegex.Match(input);
            if (!match.Success) return null;

            // Escaped separators stay inside their parameter.
            string[] confMessage = ParamUtils.BuildParameterList(match.Groups["params"].Value);
            var msg = ConfigMessageBuilder.Create(ConfigMessageType.AM2, "AM2", confMessage);
            return new DefaultConfigResponseMessage(msg);
        }

        static readonly Regex Am2MessageRegex = GetMessageRegex("AM2", @"(?<params>[^\r\n]*)");
    }
}
