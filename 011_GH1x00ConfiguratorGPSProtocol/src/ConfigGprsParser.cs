using System.Text.RegularExpressions;
using GH1x00Configurator.Common.Messages;
using GH1x00Configurator.GPS.Protocol.Messages;

namespace GH1x00Configurator.GPS.Protocol
{
    /// <summary>
    /// Parses the GPRS section into a GPRS entry holding its parameters in the order sent.
    /// </summary>
    internal class ConfigGprsParser : MessageRegex, IMessageParser
    {
        public IResponseMessage ParseMessage(string input)
        {
            var match = GprsMessageRegex.Match(input);
            if (!match.Success) return null;

            // Escaped separators stay inside their parameter.
            string[] confMessage = ParamUtils.BuildParameterList(match.Groups["params"].Value);
            var msg = ConfigMessageBuilder.Create(ConfigMessageType.GPRS, "GPRS", confMessage);
            return new DefaultConfigResponseMessage(msg);
        }

        static readonly Regex GprsMessageRegex = GetMessageRegex("GPRS", @"(?<params>[^\r\n]*)");
    }
}
