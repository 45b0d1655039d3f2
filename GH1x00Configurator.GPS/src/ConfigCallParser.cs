/*
 * Parses call settings from a reply that can list several numbered CALL entries. Each match is
 * turned into a CallConfig message built from its entry number and three text fields, wrapped in a
 * DefaultConfigResponseMessage and added to one collection. A reply without any match yields null.
 */
using System.Globalization;
using System.Text.RegularExpressions;
using GH1x00Configurator.Common.Messages;
using GH1x00Configurator.GPS.Protocol.Messages;

namespace GH1x00Configurator.GPS.Protocol
{
    /// <summary>
    /// //DPGS* E *L *902464284000000000000001,0000034153 CALL0,7,7,5553(CR)
    /// </summary>
    internal class ConfigCallParser : MessageRegex, IMessageParser
    {
        /// <summary>
        /// The function, number and data groups accept any text, empty included, so nothing here
        /// checks that they are numeric.
        /// </summary>
        private static readonly Regex CallMessageRegex = GetMessageNumberedRegex("CALL", @"(?<num>\d)", @"(?<function>.*),(?<number>.*),(?<data>.*)");

        #region IMessageParser Members

        public IResponseMessage ParseMessage(string input)
        {
            MatchCollection matches = CallMessageRegex.Matches(input);

            if (matches.Count > 0)
            {
                var collection = new DefaultConfigResponseMessageCollection();

                foreach (Match match in matches)
                {
                    int index;

                    // num is exactly one digit, so TryParse succeeds here; a failed parse would
                    // leave index at 0.
                    int.TryParse(match.Groups["num"].Value, NumberStyles.Integer, CultureInfo.InvariantCulture, out index);

                    var function = match.Groups["function"].Value;
                    var number = match.Groups["number"].Value;
                    var data = match.Groups["data"].Value;

                    // The three fields are handed over as separate string arguments, in the order
                    // function, number, data.
                    ConfigMessage configMessage = ConfigMessageBuilder.Create(
                        index,
                        ConfigMessageType.CallConfig,
                        "CALL",
                        function,
                        number,
                        data);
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
