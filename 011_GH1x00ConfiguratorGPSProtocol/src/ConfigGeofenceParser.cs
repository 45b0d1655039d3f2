using System.Text.RegularExpressions;
using GH1x00Configurator.Common.Messages;
using GH1x00Configurator.GPS.Protocol.Messages;

namespace GH1x00Configurator.GPS.Protocol
{
    /// <summary>
    /// Parses the GEO section into a GeoFence entry holding its parameters in the order sent.
    /// </summary>
    internal class ConfigGeofenceParser : MessageRegex, IMessageParser
    {
        public IResponseMessage ParseMessage(string input)
        {
            var match = GeoMessageRegex.Match(input);
            if (!match.Success) return null;

            // Escaped separators stay inside their parameter.
            string[] confMessage = ParamUtils.BuildParameterList(match.Groups["params"].Value);
            var msg = ConfigMessageBuilder.Create(ConfigMessageType.GeoFence, "GEO", confMessage);
            return new DefaultConfigResponseMessage(msg);
        }

        static readonly Regex GeoMessageRegex = GetMessageRegex("GEO", @"(?<params>[^\r\n]*)");
    }
}
