using System.Text.RegularExpressions;

namespace GH1x00Configurator.GPS.Protocol
{
    /// <summary>
    /// Base of the section parsers: builds the regex for a device line "CODE[n]:p1,p2,...".
    /// </summary>
    public class MessageRegex
    {
        private const string LineEnd = @"(?=\r|\z)";

        /// <summary>
        /// The code may not follow a letter or digit, so "MS:" does not match inside "SMS:"; the body
        /// runs to the end of the line, so a greedy group does not take the line's CR.
        /// </summary>
        public static Regex GetMessageRegex(string code, string body)
        {
            return new Regex("(?<![A-Za-z0-9])" + Regex.Escape(code) + ":" + body + LineEnd, RegexOptions.CultureInvariant);
        }

        public static Regex GetMessageNumberedRegex(string code, string numberPattern, string body)
        {
            return new Regex("(?<![A-Za-z0-9])" + Regex.Escape(code) + numberPattern + ":" + body + LineEnd, RegexOptions.CultureInvariant);
        }
    }
}
