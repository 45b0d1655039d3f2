/*
 * Reads the DLS line of a reply into a DLS configuration message carrying four values: the enable
 * flag, the delta, and the start and end dates.
 */
using System.Text.RegularExpressions;
using GH1x00Configurator.Common.Messages;
using GH1x00Configurator.GPS.Protocol.Messages;

namespace GH1x00Configurator.GPS.Protocol
{
    internal class ConfigDlsParser : MessageRegex, IMessageParser
    {
        public IResponseMessage ParseMessage(string input)
        {
            var matchOut3 = DlsMessageRegex.Match(input);

            if (!matchOut3.Success) return null;

            string[] confMessage = { matchOut3.Groups["enable"].Value,
                                     matchOut3.Groups["delta"].Value,
                                     matchOut3.Groups["startDate"].Value,
                                     matchOut3.Groups["endDate"].Value};

            var msg = ConfigMessageBuilder.Create(ConfigMessageType.DLS, "DLS", confMessage);
            return new DefaultConfigResponseMessage(msg);
        }

        /// <summary>
        /// Enable must be 0 or 1, and the delta needs a decimal point. Each date is M, then three
        /// dot-separated numbers, a slash and two colon-separated numbers, such as M3.5.0/2:00.
        /// </summary>
        static readonly Regex DlsMessageRegex = GetMessageRegex("DLS", @"(?<enable>0|1),(?<delta>\d+\.\d+),(?<startDate>M\d+\.\d+\.\d+/\d+:\d+),(?<endDate>M\d+\.\d+\.\d+/\d+:\d+)");
    }
}
