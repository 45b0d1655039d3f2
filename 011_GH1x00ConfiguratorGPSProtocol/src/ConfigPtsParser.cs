using System.Text.RegularExpressions;
using GH1x00Configurator.Common.Messages;
using GH1x00Configurator.GPS.Protocol.Messages;

namespace GH1x00Configurator.GPS.Protocol
{
    /// <summary>
    /// Parses the PTS section into a PTS entry holding its parameters in the order sent.
    /// </summary>
    internal class ConfigPtsParser : MessageRegex, IMessageParser
    {
        public IResponseMessage ParseMessage(string input)
        {
            var match = PtsMessageRegex.Match(input);
            if (!match.Success) return null;

            // Escaped separators stay inside their parameter.
            string[] confMessage = ParamUtils.BuildParameterList(match.Groups["params"].Value);
            var msg = ConfigMessageBuilder.Create(ConfigMessageType.PTS, "PTS", confMessage);
            return new DefaultConfigResponseMessage(msg);
        }

        static readonly Regex PtsMessageRegex = GetMessageRegex("PTS", @"(?<params>[^\r\n]*)");
    }
}
