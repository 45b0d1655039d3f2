using System.Text.RegularExpressions;
using GH1x00Configurator.Common.Messages;
using GH1x00Configurator.GPS.Protocol.Messages;

namespace GH1x00Configurator.GPS.Protocol
{
    /// <summary>
    /// Parses the SMS section into a SMS entry holding its parameters in the order sent.
    /// </summary>
    internal class ConfigSmsParser : MessageRegex, IMessageParser
    {
        public IResponseMessage ParseMessage(string input)
        {
            var match = SmsMessageRegex.Match(input);
            if (!match.Success) return null;

            // Escaped separators stay inside their parameter.
            string[] confMessage = ParamUtils.BuildParameterList(match.Groups["params"].Value);
            var msg = ConfigMessageBuilder.Create(ConfigMessageType.SMS, "SMS", confMessage);
            return new DefaultConfigResponseMessage(msg);
        }

        static readonly Regex SmsMessageRegex = GetMessageRegex("SMS", @"(?<params>[^\r\n]*)");
    }
}
