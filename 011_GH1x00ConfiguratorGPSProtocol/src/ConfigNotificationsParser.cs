using System.Text.RegularExpressions;
using GH1x00Configurator.Common.Messages;
using GH1x00Configurator.GPS.Protocol.Messages;

namespace GH1x00Configurator.GPS.Protocol
{
    /// <summary>
    /// Parses the NTFY section into a NTFY entry holding its parameters in the order sent.
    /// </summary>
    internal class ConfigNotificationsParser : MessageRegex, IMessageParser
    {
        public IResponseMessage ParseMessage(string input)
        {
            var match = NtfyMessageRegex.Match(input);
            if (!match.Success) return null;

            // Escaped separators stay inside their parameter.
            string[] confMessage = ParamUtils.BuildParameterList(match.Groups["params"].Value);
            var msg = ConfigMessageBuilder.Create(ConfigMessageType.NTFY, "NTFY", confMessage);
            return new DefaultConfigResponseMessage(msg);
        }

        static readonly Regex NtfyMessageRegex = GetMessageRegex("NTFY", @"(?<params>[^\r\n]*)");
    }
}
