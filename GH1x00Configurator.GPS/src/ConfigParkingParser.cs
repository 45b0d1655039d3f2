/*
 * Reads the PARK line into a Park configuration message whose single value is the radius.
 */
using System.Text.RegularExpressions;
using GH1x00Configurator.Common.Messages;
using GH1x00Configurator.GPS.Protocol.Messages;

namespace GH1x00Configurator.GPS.Protocol
{
    internal class ConfigParkingParser : MessageRegex, IMessageParser
    {
        public IResponseMessage ParseMessage(string input)
        {
            var matchOut3 = ParkingRegex.Match(input);

            if (!matchOut3.Success) return null;

            string[] confMessage = { matchOut3.Groups["radius"].Value };
            var msg = ConfigMessageBuilder.Create(ConfigMessageType.Park, "PARK", confMessage);
            return new DefaultConfigResponseMessage(msg);
        }

        /// <summary>
        /// The radius is one or more digits; a sign, a decimal point or an empty value fails the
        /// match and yields null.
        /// </summary>
        static readonly Regex ParkingRegex = GetMessageRegex("PARK", @"(?<radius>\d+)");
    }
}
