/*
 * Reads the PRF line into a configuration message of type Pofile that holds the active profile
 * number.
 */
using System.Text.RegularExpressions;
using GH1x00Configurator.Common.Messages;
using GH1x00Configurator.GPS.Protocol.Messages;

namespace GH1x00Configurator.GPS.Protocol
{
    internal class ConfigProfileParser : MessageRegex, IMessageParser
    {
        public IResponseMessage ParseMessage(string input)
        {
            var matchCfMessage = CfMessageRegex.Match(input);
            if (!matchCfMessage.Success) return null;

            string[] confMessage = { matchCfMessage.Groups["activeProf"].Value };

            var msg = ConfigMessageBuilder.Create(ConfigMessageType.Pofile, "PRF", confMessage);
            return new DefaultConfigResponseMessage(msg);

        }

        /// <summary>
        /// The profile is any run of digits; nothing here limits its range, so bounds are left to
        /// whoever reads the message.
        /// </summary>
        static readonly Regex CfMessageRegex = GetMessageRegex("PRF", @"(?<activeProf>\d+)");
    }
}
