/*
 * Recognises the silent-call setting in a device reply and returns it as one SilentCall config
 * response carrying only the enable flag, or null if the reply does not match.
 */
using System.Text.RegularExpressions;
using GH1x00Configurator.Common.Messages;
using GH1x00Configurator.GPS.Protocol.Messages;

namespace GH1x00Configurator.GPS.Protocol
{
    //DPGS* E *L *902464284000000000000001,0000034159 SCLL0,10(CR)
    internal class ConfigSillentCallParser : MessageRegex, IMessageParser
    {
        /// <summary>
        /// The trailing .* swallows whatever follows the flag, so extra fields are accepted but
        /// dropped: for a body such as "0,10", enable is "0" and ",10" is ignored.
        /// </summary>
        private static readonly Regex SillentCallMessageRegex = GetMessageRegex("SCLL", @"(?<enable>0|1).*");

        #region IMessageParser Members

        public IResponseMessage ParseMessage(string input)
        {
            Match match = SillentCallMessageRegex.Match(input);

            if (match.Success == false)
                return null;

            var responseData = new object[] { match.Groups["enable"].Value };
            ConfigMessage configMessage = ConfigMessageBuilder.Create(ConfigMessageType.SilentCall, "SCLL", responseData);

            IConfigResponseMessage message = new DefaultConfigResponseMessage(configMessage);

            return message;
        }
        #endregion
    }
}
