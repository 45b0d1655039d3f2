/*
 * Reads the eight comma-separated SND settings from a device reply and wraps them as a MainSnd
 * ConfigMessage inside a DefaultConfigResponseMessage. Input with no match yields null.
 */
using System.Text.RegularExpressions;
using GH1x00Configurator.Common.Messages;
using GH1x00Configurator.GPS.Protocol.Messages;

namespace GH1x00Configurator.GPS.Protocol
{
    class MainSndParser : MessageRegex, IMessageParser
    {
        /// <summary>
        /// Ring level and melody are one digit, speaker and beep levels any number of digits, both
        /// SMS notifications 0 or 1, battery level and alarm repeat time one or two digits, e.g.
        /// "3,10,5,2,1,0,15,30".
        /// </summary>
        private static readonly Regex MainSndMessageRegex = GetMessageRegex("SND",
                                                                  @"(?<ringLevel>\d),(?<speakerLevel>\d+),(?<beepLevel>\d+),(?<melody>\d),(?<smsInNotification>0|1),(?<smsOutNotification>0|1),(?<criticalBatteryLevel>\d{1,2}),(?<alarmRepeatTime>\d{1,2})");
        /// <summary>
        /// Parses the message.
        /// </summary>
        /// <param name="input">The input.</param>
        /// <returns></returns>
        public IResponseMessage ParseMessage(string input)
        {
            Match m = MainSndMessageRegex.Match(input);

            if (m.Success)
            {
                // Values stay strings and go in pattern order; reordering this array changes which
                // setting each position carries.
                object[] values = new object[]{
                    m.Groups["ringLevel"].Value
                    ,m.Groups["speakerLevel"].Value
                    ,m.Groups["beepLevel"].Value
                    , m.Groups["melody"].Value
                    , m.Groups["smsInNotification"].Value
                    , m.Groups["smsOutNotification"].Value
                    , m.Groups["criticalBatteryLevel"].Value
                    , m.Groups["alarmRepeatTime"].Value
                        };

                ConfigMessage msg = ConfigMessageBuilder.Create(ConfigMessageType.MainSnd, "SND", values);
                IResponseMessage resp = new DefaultConfigResponseMessage(msg);

                return resp;
            }
            return null;
        }
    }
}
