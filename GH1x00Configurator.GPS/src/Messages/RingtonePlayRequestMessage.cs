/*
 * Builds the ringtone command once, in the constructor: without an id it is "#GH+RING=OFF\r". With
 * an id the repeat count is fixed at 1, so id 4 gives "#GH+RING=4,1\r".
 */
using System.Globalization;

namespace GH1x00Configurator.GPS.Protocol.Messages
{
    class RingtonePlayRequestMessage : IRequestMessage
    {
        private string request;
        private int ringtoneId;
        private int repeatCount;


        public RingtonePlayRequestMessage()
        {
            request = string.Format(CultureInfo.InvariantCulture, "{0}GH+RING={1}{2}", "#", "OFF", "\r");
        }

        public RingtonePlayRequestMessage(int ringtoneId)
        {
            this.ringtoneId = ringtoneId;
            repeatCount = 1;

            request = string.Format(CultureInfo.InvariantCulture, "{0}GH+RING={1},{2}{3}", "#", ringtoneId, repeatCount, "\r");
        }

        public string Request
        {
            get { return request; }
        }
    }
}
