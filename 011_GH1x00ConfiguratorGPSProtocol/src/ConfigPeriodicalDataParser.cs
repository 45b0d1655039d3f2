using System.Text.RegularExpressions;
using GH1x00Configurator.Common.Messages;
using GH1x00Configurator.GPS.Protocol.Messages;

namespace GH1x00Configurator.GPS.Protocol
{
    /// <summary>
    /// Parses the PD section into a PD entry holding its parameters in the order sent.
    /// </summary>
    internal class ConfigPeriodicalDataParser : MessageRegex, IMessageParser
    {
        public IResponseMessage ParseMessage(string input)
        {
            var match = PdMessageRegex.Match(input);
            if (!match.Success) return null;

            // Escaped separators stay inside their parameter.
            string[] confMessage = ParamUtils.BuildParameterList(match.Groups["params"].Value);
            var msg = ConfigMessageBuilder.Create(ConfigMessageType.PD, "PD", confMessage);
            return new DefaultConfigResponseMessage(msg);
        }

        static readonly Regex PdMessageRegex = GetMessageRegex("PD", @"(?<params>[^\r\n]*)");
    }
}
