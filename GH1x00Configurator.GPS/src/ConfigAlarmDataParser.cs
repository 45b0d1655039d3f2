/*
 * Turns a reply's AD line into an AD configuration message whose parameters are the line's
 * comma-separated numbers, however many there are.
 */
using System;
using System.Text.RegularExpressions;
using GH1x00Configurator.Common.Messages;
using GH1x00Configurator.GPS.Protocol.Messages;

namespace GH1x00Configurator.GPS.Protocol
{
    internal class ConfigAlarmDataParser : MessageRegex, IMessageParser
    {
        public IResponseMessage ParseMessage(string input)
        {
            var matchSecMessage1 = AlarmDataMessageRegex.Match(input);
            if (!matchSecMessage1.Success) 
                return null;
            var parameters = matchSecMessage1.Value.Replace("\r\n", "");
            // Line breaks go first, then every "AD:" is removed and the rest is split on commas,
            // so "AD:1,30,0" gives "1", "30" and "0".
            var confMessage = parameters.Replace("AD:","").Split(',');

            var msg = ConfigMessageBuilder.Create(ConfigMessageType.AD, "AD", confMessage);
            return new DefaultConfigResponseMessage(msg);
        }

        static readonly Regex AlarmDataMessageRegex = GetMessageRegex("AD", @"(\d+,)+\d+");
    }
}
