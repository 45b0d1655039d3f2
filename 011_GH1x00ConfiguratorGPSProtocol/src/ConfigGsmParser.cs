using System.Text.RegularExpressions;
using GH1x00Configurator.Common.Messages;
using GH1x00Configurator.GPS.Protocol.Messages;

namespace GH1x00Configurator.GPS.Protocol
{
    /// <summary>
    /// Parses the GSM section into a GSM entry holding its parameters in the order sent.
    /// </summary>
    internal class ConfigGsmParser : MessageRegex, IMessageParser
    {
        public IResponseMessage ParseMessage(string input)
        {
            var match = GsmMessageRegex.Match(input);
            if (!match.Success) return null;

            // Escaped separators stay inside their parameter.
            string[] confMessage = ParamUtils.BuildParameterList(match.Groups["params"].Value);
            var msg = ConfigMessageBuilder.Create(ConfigMessageType.GSM, "GSM", confMessage);
            return new DefaultConfigResponseMessage(msg);
        }

        static readonly Regex GsmMessageRegex = GetMessageRegex("GSM", @"(?<params>[^\r\n]*)");
    }
}
