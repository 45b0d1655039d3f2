using System.Text.RegularExpressions;
using GH1x00Configurator.Common.Messages;
using GH1x00Configurator.GPS.Protocol.Messages;

namespace GH1x00Configurator.GPS.Protocol
{
    /// <summary>
    /// Parses the GEN section into a GEN entry holding its parameters in the order sent.
    /// </summary>
    internal class ConfigGenParser : MessageRegex, IMessageParser
    {
        public IResponseMessage ParseMessage(string input)
        {
            var match = GenMessageRegex.Match(input);
            if (!match.Success) return null;

            // Escaped separators stay inside their parameter.
            string[] confMessage = ParamUtils.BuildParameterList(match.Groups["params"].Value);
            var msg = ConfigMessageBuilder.Create(ConfigMessageType.GEN, "GEN", confMessage);
            return new DefaultConfigResponseMessage(msg);
        }

        static readonly Regex GenMessageRegex = GetMessageRegex("GEN", @"(?<params>[^\r\n]*)");
    }
}
