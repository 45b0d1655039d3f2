using System.Text.RegularExpressions;
using GH1x00Configurator.Common.Messages;
using GH1x00Configurator.GPS.Protocol.Messages;

namespace GH1x00Configurator.GPS.Protocol
{
    /// <summary>
    /// Parses the SRV section into a Server entry holding its parameters in the order sent.
    /// </summary>
    internal class ConfigServerParser : MessageRegex, IMessageParser
    {
        public IResponseMessage ParseMessage(string input)
        {
            var match = SrvMessageRegex.Match(input);
            if (!match.Success) return null;

            // Escaped separators stay inside their parameter.
            string[] confMessage = ParamUtils.BuildParameterList(match.Groups["params"].Value);
            var msg = ConfigMessageBuilder.Create(ConfigMessageType.Server, "SRV", confMessage);
            return new DefaultConfigResponseMessage(msg);
        }

        static readonly Regex SrvMessageRegex = GetMessageRegex("SRV", @"(?<params>[^\r\n]*)");
    }
}
