/*
 * Reads the MS line into an MS configuration message holding only its enable flag.
 */
using System.Text.RegularExpressions;
using GH1x00Configurator.Common.Messages;
using GH1x00Configurator.GPS.Protocol.Messages;

namespace GH1x00Configurator.GPS.Protocol
{
    internal class ConfigMovemSensorParser : MessageRegex, IMessageParser
    {
        public IResponseMessage ParseMessage(string input)
        {
            var matchOut3 = MsMessageRegex.Match(input);

            if (!matchOut3.Success) return null;

            string[] confMessage = { matchOut3.Groups["enable"].Value };
            var msg = ConfigMessageBuilder.Create(ConfigMessageType.MS, "MS", confMessage);
            return new DefaultConfigResponseMessage(msg);
        }

        /// <summary>
        /// Only 0 or 1 is accepted; any other value fails the match, and ParseMessage returns null.
        /// </summary>
        static readonly Regex MsMessageRegex = GetMessageRegex("MS", @"(?<enable>0|1)");
    }
}
