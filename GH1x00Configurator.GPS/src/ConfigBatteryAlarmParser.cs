/*
 * Extracts the battery alarm setting, a critical level and an alarm repeat time, from a device
 * reply and returns it as one BatteryAlarm config response, or null when the reply does not match.
 */
using System.Text.RegularExpressions;
using GH1x00Configurator.Common.Messages;
using GH1x00Configurator.GPS.Protocol.Messages;

namespace GH1x00Configurator.GPS.Protocol
{
    //DPGS* E *L *902464284000000000000001,0000034157 ABAT08,10(CR)
    internal class ConfigBatteryAlarmParser : MessageRegex, IMessageParser
    {
        /// <summary>
        /// Each value is one or two digits; a body such as "08,10" gives criticalBatteryLevel "08"
        /// and alarmRepeatTime "10", kept as strings with the leading zero intact.
        /// </summary>
        private static readonly Regex BatteryAlarmMessageRegex = GetMessageRegex("ABAT", @"(?<criticalBatteryLevel>\d{1,2}),(?<alarmRepeatTime>\d{1,2})");

        #region IMessageParser Members

        public IResponseMessage ParseMessage(string input)
        {
            Match match = BatteryAlarmMessageRegex.Match(input);

            if (match.Success == false)
                return null;

            var data = new object[]
                {
                    match.Groups["criticalBatteryLevel"].Value,
                    match.Groups["alarmRepeatTime"].Value
                };
            ConfigMessage configMessage = ConfigMessageBuilder.Create(ConfigMessageType.BatteryAlarm, "ABAT", data);

            IResponseMessage message = new DefaultConfigResponseMessage(configMessage);

            return message;
        }
        #endregion
    }
}
