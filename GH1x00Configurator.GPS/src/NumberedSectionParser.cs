using System.Globalization;
using System.Text.RegularExpressions;
using GH1x00Configurator.Common.Messages;
using GH1x00Configurator.GPS.Protocol.Messages;

namespace GH1x00Configurator.GPS.Protocol
{
    /// <summary>
    /// Parses every line of a section into an entry; the number after the code, when sent, is the
    /// entry number.
    /// </summary>
    internal abstract class NumberedSectionParser : MessageRegex, IMessageParser
    {
        private readonly ConfigMessageType type;
        private readonly string code;
        private readonly Regex messageRegex;

        protected NumberedSectionParser(ConfigMessageType type, string code)
        {
            this.type = type;
            this.code = code;
            messageRegex = GetMessageNumberedRegex(code, @"(?<num>\d*)", @"(?<params>[^\r\n]*)");
        }

        public IResponseMessage ParseMessage(string input)
        {
            MatchCollection matches = messageRegex.Matches(input);
            if (matches.Count == 0) return null;

            var collection = new DefaultConfigResponseMessageCollection();
            foreach (Match match in matches)
            {
                int index;
                // A line without a number keeps -1, the number of an unnumbered entry.
                if (!int.TryParse(match.Groups["num"].Value, NumberStyles.Integer, CultureInfo.InvariantCulture, out index))
                    index = -1;

                string[] data = ParamUtils.BuildParameterList(match.Groups["params"].Value);
                ConfigMessage configMessage = ConfigMessageBuilder.Create(index, type, code, data);
                collection.Add(new DefaultConfigResponseMessage(configMessage));
            }

            return collection;
        }
    }
}
