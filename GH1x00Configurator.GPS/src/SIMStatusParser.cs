/*
 * Parses a SIM status reply by matching a PIN message pattern that carries a numeric field, and
 * wraps the captured digits in a SIMStatusResponseMessage. Input that does not match yields null.
 */
using System.Text.RegularExpressions;
using GH1x00Configurator.GPS.Protocol.Messages;

namespace GH1x00Configurator.GPS.Protocol {
    class SIMStatusParser : MessageRegex, IMessageParser {
        #region IMessageParser Members

        public IResponseMessage ParseMessage(string input) {
            Regex regex = GetMessageRegex("PIN", @"(?<smStatus>\d+)");
            Match match = regex.Match(input);

            if(match.Success) {
                string SimStatus = match.Groups[1].Value;
                return new SIMStatusResponseMessage(SimStatus);
            }
            return null;
        }

        #endregion
    }
}
