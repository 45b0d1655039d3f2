using System.Text.RegularExpressions;
using GH1x00Configurator.Common.Messages;
using GH1x00Configurator.GPS.Protocol.Messages;

namespace GH1x00Configurator.GPS.Protocol
{
    /// <summary>
    /// Parses the MAIN section into a Main entry holding its parameters in the order sent.
    /// </summary>
    internal class MainMainParser : MessageRegex, IMessageParser
    {
        public IResponseMessage ParseMessage(string input)
        {
            var match = MainMessageRegex.Match(input);
            if (!match.Success) return null;

            // Escaped separators stay inside their parameter.
            string[] confMessage = ParamUtils.BuildParameterList(match.Groups["params"].Value);
            var msg = ConfigMessageBuilder.Create(ConfigMessageType.Main, "MAIN", confMessage);
            return new DefaultConfigResponseMessage(msg);
        }

        static readonly Regex MainMessageRegex = GetMessageRegex("MAIN", @"(?<params>[^\r\n]*)");
    }
}
