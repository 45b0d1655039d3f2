/*
 * Turns a device reply containing "#GH+PSW: " followed by READY, PSW,<digit> or LOCKED into a
 * GHStatusResponseMessage holding a pin status and a retry count. Input without that text yields
 * null instead of an exception.
 */
using System;
using System.Text.RegularExpressions;

namespace GH1x00Configurator.GPS.Protocol
{
    class GHStatusParser : MessageRegex, IMessageParser
    {
        /// <summary>
        /// Parses the message.
        /// </summary>
        /// <param name="input">The input.</param>
        /// <returns></returns>
        public Messages.IResponseMessage ParseMessage(string input)
        {
            var regex = new Regex(@"#GH\+PSW: (?<status>(READY|PSW,\d|LOCKED))", RegexOptions.Compiled | RegexOptions.CultureInvariant);
            var match = regex.Match(input);
            if (match.Success)
            {
                string status = match.Groups["status"].Value;  // whole regexp == PSW: ,d or READY or LOCKED

                GHPinStatus cs = GHPinStatus.Undefined;
                // -1 stands for "no count given"; only the PSW form supplies one, so READY and
                // LOCKED keep -1.
                int d = -1;

                if (status.Equals("READY"))
                    cs = GHPinStatus.Ready;
                else if (status.StartsWith("PSW"))
                {
                    cs = GHPinStatus.WaitingForPin;
                    // The digit after the comma becomes the count, e.g. "PSW,3": IndexOf gives 3,
                    // Substring starts at 4, d = 3.
                    d = int.Parse(status.Substring(status.IndexOf(',') + 1)); // whole regexp == PSW,d or READY or LOCKED
                }
                else if (status.Equals("LOCKED"))
                    cs = GHPinStatus.WaitingForPuk;

                return new Messages.GHStatusResponseMessage(cs, d);
            }
            else
            {
                return null;
            }
        }
    }
}
