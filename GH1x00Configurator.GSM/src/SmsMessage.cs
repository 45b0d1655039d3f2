using System;
using System.Globalization;
using System.Text.RegularExpressions;

namespace GH1x00Configurator.GSM
{
    /// <summary>
    /// A short message decoded from the PDU the modem gives (3GPP TS 23.040): an SMS-DELIVER
    /// (received), an SMS-SUBMIT (sent or stored to send) or an SMS-STATUS-REPORT. The PDU starts
    /// with the service centre part, as +CMGL, +CMGR, +CMT and FormatSmsInPdu give it.
    /// </summary>
    public class SmsMessage
    {
        private const string DIGITS = "0123456789*#abc";

        private static Regex regexListHeader = new Regex(@"\+CMGL:\ ?(?<index>\d+),\ ?(?<stat>\d+)", RegexOptions.IgnoreCase | RegexOptions.CultureInvariant);
        private static Regex regexReadHeader = new Regex(@"\+CMGR:\ ?(?<stat>\d+)", RegexOptions.IgnoreCase | RegexOptions.CultureInvariant);
        private static Regex regexDirectHeader = new Regex(@"\+CMT:", RegexOptions.IgnoreCase | RegexOptions.CultureInvariant);

        private string pduString;
        private int index = -1;
        private MemoryStorageName memoryStorage = MemoryStorageName.None;
        private MessageStatus status = MessageStatus.None;
        private SmsMessageClass smsMessageClass = SmsMessageClass.None;
        private string address = string.Empty;
        private string messageText = string.Empty;
        private DateTime timeStamp;

        /// <summary>
        /// Decodes a PDU given as hex; line ends around it are dropped.
        /// </summary>
        public SmsMessage(string pdu)
        {
            pduString = pdu.Trim();
            decode();
        }

        /// <summary>
        /// Decodes a PDU with the line the modem sent before it: "+CMGL: index,stat,..." gives the
        /// index and status, "+CMGR: stat,..." the status, and "+CMT: ..." (routed straight to
        /// us) marks the message unread.
        /// </summary>
        public SmsMessage(string header, string pdu)
            : this(pdu)
        {
            Match m = regexListHeader.Match(header);
            if (m.Success)
            {
                index = int.Parse(m.Groups["index"].Value, CultureInfo.InvariantCulture);
                status = (MessageStatus)int.Parse(m.Groups["stat"].Value, CultureInfo.InvariantCulture);
            }
            else if ((m = regexReadHeader.Match(header)).Success)
            {
                status = (MessageStatus)int.Parse(m.Groups["stat"].Value, CultureInfo.InvariantCulture);
            }
            else if (regexDirectHeader.IsMatch(header))
            {
                status = MessageStatus.REC_UNREAD;
            }
        }

        /// <summary>
        /// Place in the modem's storage, or the message reference of a sent message; -1 if none.
        /// </summary>
        public int Index
        {
            get { return index; }
            set { index = value; }
        }

        public MemoryStorageName MemoryStorage
        {
            get { return memoryStorage; }
            set { memoryStorage = value; }
        }

        public MessageStatus Status
        {
            get { return status; }
            set { status = value; }
        }

        public SmsMessageClass SmsMessageClass
        {
            get { return smsMessageClass; }
        }

        /// <summary>
        /// Sender of a received message, recipient of a sent one or of a status report.
        /// </summary>
        public string Address
        {
            get { return address; }
        }

        /// <summary>
        /// The text; empty for a status report.
        /// </summary>
        public string MessageText
        {
            get { return messageText; }
        }

        /// <summary>
        /// Service centre time of a received message, as the centre wrote it (its time zone is not
        /// applied); the delivery time of a status report; the time of decoding for a sent one,
        /// whose PDU carries no time.
        /// </summary>
        public DateTime TimeStamp
        {
            get { return timeStamp; }
        }

        /// <summary>
        /// The PDU as hex, from which the message can be decoded again.
        /// </summary>
        public string PduString
        {
            get { return pduString; }
        }

        private void decode()
        {
            byte[] octets = new byte[pduString.Length / 2];
            for (int i = 0; i < octets.Length; i++)
            {
                octets[i] = Convert.ToByte(pduString.Substring(i * 2, 2), 16);
            }

            int p = 1 + octets[0]; // service centre information
            int firstOctet = octets[p++];
            bool userDataHeader = (firstOctet & 0x40) != 0;
            int dataCodingScheme;
            switch (firstOctet & 0x03) // message type indicator
            {
                case 0: // SMS-DELIVER
                    address = readAddress(octets, ref p);
                    p++; // protocol identifier
                    dataCodingScheme = octets[p++];
                    timeStamp = readTimeStamp(octets, ref p);
                    readUserData(octets, p, dataCodingScheme, userDataHeader);
                    break;
                case 1: // SMS-SUBMIT
                    p++; // message reference
                    address = readAddress(octets, ref p);
                    p++; // protocol identifier
                    dataCodingScheme = octets[p++];
                    // Validity period format: none, enhanced (7 octets), relative (1), absolute (7).
                    int validityPeriodFormat = (firstOctet >> 3) & 0x03;
                    p += validityPeriodFormat == 0 ? 0 : (validityPeriodFormat == 2 ? 1 : 7);
                    timeStamp = DateTime.Now;
                    readUserData(octets, p, dataCodingScheme, userDataHeader);
                    break;
                case 2: // SMS-STATUS-REPORT
                    p++; // message reference
                    address = readAddress(octets, ref p);
                    readTimeStamp(octets, ref p); // when the centre took the message
                    timeStamp = readTimeStamp(octets, ref p); // when it was delivered
                    break;
            }
        }

        /// <summary>
        /// Address length (digits), type of address, then the digits in semi-octets; an
        /// alphanumeric address is packed 7-bit text.
        /// </summary>
        private static string readAddress(byte[] octets, ref int p)
        {
            int length = octets[p++];
            AddressType type = (AddressType)((octets[p++] >> 4) & 0x07);
            string result;
            if (type == AddressType.Alphanumeric)
            {
                result = Converter.StringFromOctets(octets, p, 0, length * 4 / 7);
            }
            else
            {
                char[] digits = new char[length];
                for (int i = 0; i < length; i++)
                {
                    int octet = octets[p + i / 2];
                    digits[i] = DIGITS[(i % 2 == 0 ? octet : octet >> 4) & 0x0F];
                }
                result = (type == AddressType.International ? "+" : string.Empty) + new string(digits);
            }
            p += (length + 1) / 2;
            return result;
        }

        /// <summary>
        /// Seven semi-octet pairs: year, month, day, hour, minute, second, time zone.
        /// </summary>
        private static DateTime readTimeStamp(byte[] octets, ref int p)
        {
            int[] values = new int[6];
            for (int i = 0; i < values.Length; i++)
            {
                values[i] = (octets[p + i] & 0x0F) * 10 + (octets[p + i] >> 4);
            }
            p += 7;
            return new DateTime(2000 + values[0], values[1], values[2], values[3], values[4], values[5]);
        }

        private void readUserData(byte[] octets, int p, int dataCodingScheme, bool userDataHeader)
        {
            int userDataLength = octets[p++];
            int headerLength = userDataHeader ? octets[p] + 1 : 0;
            switch (readDataCodingScheme(dataCodingScheme))
            {
                case SmsEncoding.GSM_Default_7Bit:
                    // The length counts septets, the header included; the text starts at the
                    // first septet boundary after the header.
                    int headerSeptets = (headerLength * 8 + 6) / 7;
                    messageText = Converter.StringFromOctets(octets, p, headerSeptets * 7, userDataLength - headerSeptets);
                    break;
                case SmsEncoding.ANSI_8Bit:
                    messageText = System.Text.Encoding.Default.GetString(octets, p + headerLength, Math.Min(userDataLength, octets.Length - p) - headerLength);
                    break;
                case SmsEncoding.Unicode_16Bit:
                    messageText = System.Text.Encoding.BigEndianUnicode.GetString(octets, p + headerLength, Math.Min(userDataLength, octets.Length - p) - headerLength);
                    break;
            }
        }

        /// <summary>
        /// Alphabet and message class from the data coding scheme (3GPP TS 23.038, clause 4).
        /// </summary>
        private SmsEncoding readDataCodingScheme(int dcs)
        {
            if ((dcs & 0x80) == 0) // general data coding (00xx, 01xx)
            {
                if ((dcs & 0x10) != 0)
                {
                    smsMessageClass = (SmsMessageClass)((dcs & 0x03) + 1);
                }
                switch ((dcs >> 2) & 0x03)
                {
                    case 1: return SmsEncoding.ANSI_8Bit;
                    case 2: return SmsEncoding.Unicode_16Bit;
                    default: return SmsEncoding.GSM_Default_7Bit;
                }
            }
            if ((dcs & 0xF0) == 0xF0) // data coding / message class
            {
                smsMessageClass = (SmsMessageClass)((dcs & 0x03) + 1);
                return (dcs & 0x04) != 0 ? SmsEncoding.ANSI_8Bit : SmsEncoding.GSM_Default_7Bit;
            }
            // Message waiting groups: 1110 is UCS2, 1100 and 1101 the default alphabet.
            return (dcs & 0xF0) == 0xE0 ? SmsEncoding.Unicode_16Bit : SmsEncoding.GSM_Default_7Bit;
        }
    }
}
