using System.Text.RegularExpressions;
using GH1x00Configurator.Common.Messages;
using GH1x00Configurator.GPS.Protocol.Messages;

namespace GH1x00Configurator.GPS.Protocol
{
    /// <summary>
    /// Parses the AA section into a AA entry holding its parameters in the order sent.
    /// </summary>
    internal class ConfigAaParser : MessageRegex, IMessageParser
    {
        public IResponseMessage ParseMessage(string input)
        {
            var match = AaMessageRegex.Match(input);
            if (!match.Success) return null;

            // Escaped separators stay inside their parameter.
            string[] confMessage = ParamUtils.BuildParameterList(match.Groups["params"].Value);
            var msg = ConfigMessageBuilder.Create(ConfigMessageType.AA, "AA", confMessage);
            return new DefaultConfigResponseMessage(msg);
        }

        static readonly Regex AaMessageRegex = GetMessageRegex("AA", @"(?<params>[^\r\n]*)");
    }
}
