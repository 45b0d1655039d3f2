/*
 * Reads accelerometer settings from a device reply that may hold several numbered AXL entries.
 * Each regex match becomes its own AccelerometerConfig message tagged with its entry number, and
 * all of them are gathered in one DefaultConfigResponseMessageCollection. When nothing matches,
 * null is returned instead of an empty collection.
 */
using System;
using System.Globalization;
using System.Text.RegularExpressions;
using GH1x00Configurator.Common.Messages;
using GH1x00Configurator.GPS.Protocol.Messages;

namespace GH1x00Configurator.GPS.Protocol
{
    internal class ConfigAxlParser : MessageRegex, IMessageParser
    {
        /// <summary>
        /// Only the enable group is restricted to 0 or 1; the other four groups accept any text,
        /// empty included, so their values reach the message as unchecked strings.
        /// </summary>
        private static readonly Regex AxlMessageRegex = GetMessageNumberedRegex("AXL", @"(?<num>\d)", @"(?<enable>0|1),(?<xyz>.*),(?<threshold>.*),(?<duration>.*),(?<timeout>.*)");

        #region IMessageParser Members

        public IResponseMessage ParseMessage(string input)
        {
            MatchCollection matches = AxlMessageRegex.Matches(input);

            if (matches.Count > 0)
            {
                var collection = new DefaultConfigResponseMessageCollection();

                // Matches are visited in input order, so the collection lists entries in the order
                // the reply sent them.
                foreach (Match match in matches)
                {
                    if (match.Success == false)
                        continue;

                    IFormatProvider formatProvider = CultureInfo.InvariantCulture;

                    int index;

                    // The num group is a single digit, so parsing succeeds for it; a failed parse
                    // would leave index at 0.
                    int.TryParse(match.Groups["num"].Value, NumberStyles.Integer, formatProvider, out index);

                    var data = new object[]
                        {
                            match.Groups["enable"].Value,
                            match.Groups["xyz"].Value,
                            match.Groups["threshold"].Value,
                            match.Groups["duration"].Value,
                            match.Groups["timeout"].Value
                        };

                    ConfigMessage configMessage = ConfigMessageBuilder.Create(index, ConfigMessageType.AccelerometerConfig, "AXL", data);
                    IConfigResponseMessage message = new DefaultConfigResponseMessage(configMessage);
                    collection.Add(message);
                }

                return collection;
            }

            return null;
        }
        #endregion
    }
}
