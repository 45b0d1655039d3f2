/*
 * Parses the system configuration reply into one SystemConfig response holding three on/off flags
 * in a fixed order; a reply that does not match returns null.
 */
using System.Text.RegularExpressions;
using GH1x00Configurator.Common.Messages;
using GH1x00Configurator.GPS.Protocol.Messages;

namespace GH1x00Configurator.GPS.Protocol
{
    /// <summary>
    /// //DPGS* E *L *902464284000000000000001,0000034153 SYS0,0,1(CR)
    /// </summary>
    internal class ConfigSysParser : MessageRegex, IMessageParser
    {
        /// <summary>
        /// Each flag must be exactly 0 or 1; a body such as "0,0,1" yields power "0", onEasy "0"
        /// and byPower "1".
        /// </summary>
        private static readonly Regex SysMessageRegex = GetMessageRegex("SYS", @"(?<power>0|1),(?<onEasy>0|1),(?<byPower>0|1)");

        #region IMessageParser Members

        public IResponseMessage ParseMessage(string input)
        {
            Match match = SysMessageRegex.Match(input);

            if (match.Success == false)
                return null;

            // The array order power, onEasy, byPower is the order in which the flags reach the
            // config message, so rearranging it changes their meaning.
            var data = new object[]
                {
                    match.Groups["power"].Value,
                    match.Groups["onEasy"].Value,
                    match.Groups["byPower"].Value
                };

            ConfigMessage configMessage = ConfigMessageBuilder.Create(ConfigMessageType.SystemConfig, "SYS", data);

            IResponseMessage message = new DefaultConfigResponseMessage(configMessage);

            return message;
        }
        #endregion
    }
}
