/*
 * Reads the MD line into an MD configuration message and accepts two forms: five values, or four
 * without the last.
 */
using System.Text.RegularExpressions;
using GH1x00Configurator.Common.Messages;
using GH1x00Configurator.GPS.Protocol.Messages;

namespace GH1x00Configurator.GPS.Protocol
{
    internal class ConfigManDownParser : MessageRegex, IMessageParser
    {
        public IResponseMessage ParseMessage(string input)
        {
            // The five-value pattern is tried first so that a line carrying the fifth value keeps
            // it; the four-value pattern is only the fallback.
            var match = extendedManDownMessageRegex.Match(input);
            if (match.Success)
            {
                string[] confMessage = 
                {
                    match.Groups["enable"].Value,
                    match.Groups["angle"].Value,
                    match.Groups["position"].Value,
                    match.Groups["delay"].Value,
                    match.Groups["prepremandown"].Value
                };

                var msg = ConfigMessageBuilder.Create(ConfigMessageType.MD, "MD", confMessage);
                return new DefaultConfigResponseMessage(msg);
            }
            match = manDownMessageRegex.Match(input);
            if (match.Success)
            {
                string[] confMessage = 
                {
                    match.Groups["enable"].Value,
                    match.Groups["angle"].Value,
                    match.Groups["position"].Value,
                    match.Groups["delay"].Value 
                };

                // Both forms build the same message type, and only the array length, four or five,
                // tells them apart.
                var msg = ConfigMessageBuilder.Create(ConfigMessageType.MD, "MD", confMessage);
                return new DefaultConfigResponseMessage(msg);
            }
            // Null means neither form matched, for example a position of 0 or of two digits, which
            // [1-9] rejects.
            return null;
        }

        static readonly Regex manDownMessageRegex = GetMessageRegex("MD", @"(?<enable>0|1),(?<angle>\d+),(?<position>[1-9]),(?<delay>\d+)");
        /// <summary>
        /// Identical to manDownMessageRegex up to delay, plus one more number after a comma.
        /// </summary>
        static readonly Regex extendedManDownMessageRegex = GetMessageRegex("MD", @"(?<enable>0|1),(?<angle>\d+),(?<position>[1-9]),(?<delay>\d+),(?<prepremandown>\d+)");
    }
}
