/*
 * Turns a device reply carrying the AGPS setting into a single config response. The shared regex
 * pulls out the enable flag, ConfigMessageBuilder wraps it as an AGPS config message, and
 * DefaultConfigResponseMessage packages that for the caller. A reply that does not match yields
 * null rather than a message.
 */
using System.Text.RegularExpressions;
using GH1x00Configurator.Common.Messages;
using GH1x00Configurator.GPS.Protocol.Messages;

namespace GH1x00Configurator.GPS.Protocol
{
    /// <summary>
    ///     <example> DPGS* E *L *902464284000000000000001,0000034161 AGPS00,1,0,0(CR)</example>
    ///     <receivedExample>DPGS*E*L*902464284000000000000001,0000034161 AGPS00,1,0,0(CR)</receivedExample>
    /// </summary>
    internal class ConfigAGpsParser : MessageRegex, IMessageParser
    {
        private static readonly Regex GpsMessageRegex = GetMessageRegex("AGPS", "(?<enable>0|1)");

        #region IMessageParser Members

        public IResponseMessage ParseMessage(string input)
        {
            Match match = GpsMessageRegex.Match(input);

            if (match.Success == false)
                return null;

            // The flag stays the matched text "0" or "1"; it is not converted to a number or bool
            // here.
            var data = new object[] {match.Groups["enable"].Value};

            ConfigMessage configMessage = ConfigMessageBuilder.Create(ConfigMessageType.AGPS, "AGPS", data);

            IResponseMessage message = new DefaultConfigResponseMessage(configMessage);

            return message;
        }
        #endregion
    }
}
