using System.Text.RegularExpressions;
using GH1x00Configurator.Common.Messages;
using GH1x00Configurator.GPS.Protocol.Messages;

namespace GH1x00Configurator.GPS.Protocol
{
    /// <summary>
    /// Parses the GPS section into a GPS entry holding its parameters in the order sent.
    /// </summary>
    internal class ConfigGpsParser : MessageRegex, IMessageParser
    {
        public IResponseMessage ParseMessage(string input)
        {
            var match = GpsMessageRegex.Match(input);
            if (!match.Success) return null;

            // Escaped separators stay inside their parameter.
            string[] confMessage = ParamUtils.BuildParameterList(match.Groups["params"].Value);
            var msg = ConfigMessageBuilder.Create(ConfigMessageType.GPS, "GPS", confMessage);
            return new DefaultConfigResponseMessage(msg);
        }

        static readonly Regex GpsMessageRegex = GetMessageRegex("GPS", @"(?<params>[^\r\n]*)");
    }
}
