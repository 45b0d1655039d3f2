/*
 * Turns a DLS device response into a daylight-saving configuration response. The pattern captures
 * the enable flag, the delta and the start and end dates. They are passed in that order to
 * ConfigMessageBuilder, and the built message is wrapped in a DefaultConfigResponseMessage.
 */
using System.Text.RegularExpressions; 
using GH1x00Configurator.Common.Messages;
using GH1x00Configurator.GPS.Protocol.Messages;

namespace GH1x00Configurator.GPS.Protocol
{
    internal class ConfigDaylightParser : MessageRegex, IMessageParser
    {
        /// <summary>
        /// Enable must be 0 or 1 and delta must be digits. The date groups take any text, and the
        /// greedy startDate decides which comma separates the two dates.
        /// </summary>
        private static readonly Regex DaylightMessageRegex = GetMessageRegex("DLS", @"(?<enable>0|1),(?<delta>\d+),(?<startDate>.*),(?<endDate>.*)");

        #region IMessageParser Members

        public IResponseMessage ParseMessage(string input)
        {
            Match match = DaylightMessageRegex.Match(input);
            if (match.Success)
            {
                object[] values = { match.Groups["enable"].Value, match.Groups["delta"].Value, match.Groups["startDate"].Value, match.Groups["endDate"].Value };
                ConfigMessage mess = ConfigMessageBuilder.Create(ConfigMessageType.DLS, "DLS", values);
                DefaultConfigResponseMessage message = new DefaultConfigResponseMessage(mess);
                return message;
            }

            // Input that does not match yields null, so callers must check the result before using
            // it.
            return null;
        }

        #endregion
    }
}
