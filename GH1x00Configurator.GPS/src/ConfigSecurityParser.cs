/*
 * Reads the PWD line into a PWD configuration message with two values, the pin and the password
 * state.
 */
using System.Text.RegularExpressions;
using GH1x00Configurator.Common.Messages;
using GH1x00Configurator.GPS.Protocol.Messages;

namespace GH1x00Configurator.GPS.Protocol
{
    internal class ConfigSecurityParser : MessageRegex, IMessageParser
    {
        public IResponseMessage ParseMessage(string input)
        {
            var matchSecMessage1 = SecurityMessageRegex.Match(input);
            if (!matchSecMessage1.Success) return null;

            string[] confMessage = { matchSecMessage1.Groups["pin"].Value, 
                                     matchSecMessage1.Groups["passwordState"].Value };

            var msg = ConfigMessageBuilder.Create(ConfigMessageType.PWD, "PWD", confMessage);
            return new DefaultConfigResponseMessage(msg);
        }

        /// <summary>
        /// Both fields are \d*, so either may be empty: parameters of just "," give two empty
        /// strings, yet the comma itself is required.
        /// </summary>
        static readonly Regex SecurityMessageRegex = GetMessageRegex("PWD", @"(?<pin>\d*),(?<passwordState>\d*)");
    }
}
