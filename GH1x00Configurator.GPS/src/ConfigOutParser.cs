/*
 * Reads the output configuration from a device reply: the first regex match supplies a mask and a
 * standby timeout, which are wrapped into one OutConfig response. No match gives null.
 */
using System.Text.RegularExpressions;
using GH1x00Configurator.Common.Messages;
using GH1x00Configurator.GPS.Protocol.Messages;

namespace GH1x00Configurator.GPS.Protocol
{
    /// <summary>
    /// //DPGS* E *L *902464284000000000000001,0000034156 OUT03 OUT03,0(CR)
    /// </summary>
    internal class ConfigOutParser : MessageRegex, IMessageParser
    {
        /// <summary>
        /// Both fields need at least one digit, so an empty value makes the whole reply fail to
        /// parse.
        /// </summary>
        private static readonly Regex OutMessageRegex = GetMessageRegex("OUT", @"(?<mask>\d+),(?<standbyTO>\d+)");

        #region IMessageParser Members

        public IResponseMessage ParseMessage(string input)
        {
            Match match = OutMessageRegex.Match(input);

            if (match.Success == false)
                return null;

            // Values stay as matched strings; the mask is not converted to a number here.
            var responseData = new object[] { match.Groups["mask"].Value, match.Groups["standbyTO"].Value };
            ConfigMessage configMessage = ConfigMessageBuilder.Create(ConfigMessageType.OutConfig, "OUT", responseData);

            IConfigResponseMessage message = new DefaultConfigResponseMessage(configMessage);

            return message;
        }
        #endregion
    }
}
