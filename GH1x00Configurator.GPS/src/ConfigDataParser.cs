/*
 * Parses data-report settings from a reply that may contain several numbered DATA entries. For
 * each match, the entry number, a GPS sub-mask and a list of ids become one DataConfig message.
 * All messages are returned together in a DefaultConfigResponseMessageCollection, or null if none
 * match.
 */
using System.Globalization;
using System.Text.RegularExpressions;
using GH1x00Configurator.Common.Messages;
using GH1x00Configurator.GPS.Protocol.Messages;

namespace GH1x00Configurator.GPS.Protocol
{
    /// <summary>
    /// //DPGS* E *L *902464284000000000000001,0000034150 DATA0,5,383(CR)
    /// </summary>
    internal class ConfigDataParser : MessageRegex, IMessageParser
    {
        /// <summary>
        /// The sub-mask is one to three digits; the id list is any run of digit groups, each
        /// optionally followed by a space, so it may be empty. For a body such as "5,383",
        /// GPS_subMask is "5" and idList is "383".
        /// </summary>
        private static readonly Regex DataMessageRegex = GetMessageNumberedRegex("DATA", @"(?<num>\d)", @"(?<GPS_subMask>\d{1,3}),(?<idList>(\d+ ?)*)");

        #region IMessageParser Members

        public IResponseMessage ParseMessage(string input)
        {
            MatchCollection matches = DataMessageRegex.Matches(input);

            if (matches.Count > 0)
            {
                var collection = new DefaultConfigResponseMessageCollection();

                foreach (Match match in matches)
                {
                    int index;

                    int.TryParse(match.Groups["num"].Value, NumberStyles.Integer, CultureInfo.InvariantCulture, out index);

                    var gpsMask = match.Groups["GPS_subMask"].Value;
                    // The id list is passed on as one string and is not split into separate ids
                    // here.
                    var idList = match.Groups["idList"].Value;

                    ConfigMessage configMessage = ConfigMessageBuilder.Create(
                        index,
                        ConfigMessageType.DataConfig,
                        "DATA",
                        gpsMask,
                        idList);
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
