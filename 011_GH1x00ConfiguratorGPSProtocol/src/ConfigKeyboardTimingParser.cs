using System.Text.RegularExpressions;
using GH1x00Configurator.Common.Messages;
using GH1x00Configurator.GPS.Protocol.Messages;

namespace GH1x00Configurator.GPS.Protocol
{
    /// <summary>
    /// Parses the KT section into a KT entry holding its parameters in the order sent.
    /// </summary>
    internal class ConfigKeyboardTimingParser : MessageRegex, IMessageParser
    {
        public IResponseMessage ParseMessage(string input)
        {
            var match = KtMessageRegex.Match(input);
            if (!match.Success) return null;

            // Escaped separators stay inside their parameter.
            string[] confMessage = ParamUtils.BuildParameterList(match.Groups["params"].Value);
            var msg = ConfigMessageBuilder.Create(ConfigMessageType.KT, "KT", confMessage);
            return new DefaultConfigResponseMessage(msg);
        }

        static readonly Regex KtMessageRegex = GetMessageRegex("KT", @"(?<params>[^\r\n]*)");
    }
}
