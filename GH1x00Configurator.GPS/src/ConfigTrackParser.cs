/*
 * Extracts the tracking settings, a period and a timeout, from a device reply and returns them as
 * a single TrackConfig response, or null when the reply does not match.
 */
using System.Text.RegularExpressions;
using GH1x00Configurator.Common.Messages;
using GH1x00Configurator.GPS.Protocol.Messages;

namespace GH1x00Configurator.GPS.Protocol
{
    /// <summary>
    /// //DPGS* E *L *902464284000000000000001,0000034155 TRACK020,0(CR)
    /// </summary>
    internal class ConfigTrackParser : MessageRegex, IMessageParser
    {
        /// <summary>
        /// Both groups use \d*, so either may be empty; a body such as "020,0" gives period "020"
        /// and timeout "0".
        /// </summary>
        private static readonly Regex TrackMessageRegex = GetMessageRegex("TRACK", @"(?<period>\d*),(?<timeout>\d*)");

        #region IMessageParser Members

        public IResponseMessage ParseMessage(string input)
        {
            Match match = TrackMessageRegex.Match(input);

            if (match.Success == false)
                return null;

            // Values are passed as the matched strings, so a leading zero like the one in "020" is
            // kept.
            var responseData = new object[]
                {
                    match.Groups["period"].Value,
                    match.Groups["timeout"].Value
                };
            ConfigMessage configMessage = ConfigMessageBuilder.Create(ConfigMessageType.TrackConfig, "TRACK", responseData);

            IConfigResponseMessage message = new DefaultConfigResponseMessage(configMessage);

            return message;
        }
        #endregion
    }
}
