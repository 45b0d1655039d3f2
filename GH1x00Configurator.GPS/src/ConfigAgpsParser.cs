/*
 * Turns an AGPS configuration reply into a config response message by matching it against a fixed
 * pattern, and returns null when the input does not match.
 */
using System;
using System.Text.RegularExpressions;
using GH1x00Configurator.Common.Messages;
using GH1x00Configurator.GPS.Protocol.Messages;

namespace GH1x00Configurator.GPS.Protocol {
    internal class ConfigAgpsParser : MessageRegex, IMessageParser {
        /// <summary>
        /// The server group is greedy, so a server containing commas still matches: it runs up to
        /// the last comma that is followed by digits only.
        /// </summary>
        private static readonly Regex AGpsMessageRegex =
            GetMessageRegex("AGPS", "(?<enable>0|1),(?<updateInterval>\\d+),(?<server>.*),(?<port>\\d+)");

        public IResponseMessage ParseMessage(String input) {
            Match match = AGpsMessageRegex.Match(input);
            if (match.Success) {
                // The groups are passed as raw strings in the pattern's order: enable, update
                // interval, server, port.
                Object[] data = {
                    match.Groups["enable"].Value,
                    match.Groups["updateInterval"].Value,
                    match.Groups["server"].Value,
                    match.Groups["port"].Value,
                };
                ConfigMessage message = ConfigMessageBuilder.Create(ConfigMessageType.AGPS, "AGPS", data);
                IResponseMessage response = new DefaultConfigResponseMessage(message);
                return response;
            }
            return null;
        }
    }
}
