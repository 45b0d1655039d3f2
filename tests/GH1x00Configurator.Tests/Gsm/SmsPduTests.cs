using System;
using System.Collections.Generic;
using GH1x00Configurator.GSM;
using Xunit;

namespace GH1x00Configurator.Tests.Gsm
{
    public class SmsPduTests
    {
        [Fact]
        public void FormatSmsInPdu_BuildsSubmitThatDecodesBack()
        {
            int octets;
            // The returned PDU is 17 octets long and the reported count is 16: the first octet is
            // left out, as the AT+CMGS length expects (see the command below).
            string pdu = SMS.FormatSmsInPdu("+37060000000", "Hi", out octets);

            Assert.Equal("0011000B917360000000F000008F02C834", pdu.ToUpperInvariant());
            Assert.Equal(16, octets);
            // The single-argument constructor also reads a submit PDU, so a sent message decodes
            // back to its address and text.
            SmsMessage sent = new SmsMessage(pdu);
            Assert.Equal("+37060000000", sent.Address);
            Assert.Equal("Hi", sent.MessageText);
        }

        [Fact]
        public void Deliver_DecodesSenderTimeTextAndListHeader()
        {
            const string pdu = "07911326040000F0040B911346610089F60000208062917314080CC8F71D14969741F977FD07";
            // The +CMGL header line gives the index and status ("3,0" gives index 3, REC_UNREAD).
            // Both lines keep their surrounding CR LF, as the modem sends them.
            SmsMessage message = new SmsMessage("\r\n+CMGL: 3,0,,32\r\n", "\r\n" + pdu + "\r\n");

            Assert.Equal("+31641600986", message.Address);
            Assert.Equal(new DateTime(2002, 8, 26, 19, 37, 41), message.TimeStamp);
            Assert.Equal("How are you?", message.MessageText);
            Assert.Equal(3, message.Index);
            Assert.Equal(MessageStatus.REC_UNREAD, message.Status);
            Assert.Equal(SmsMessageClass.None, message.SmsMessageClass);
        }

        [Fact]
        public void Deliver_Ucs2WithClass()
        {
            // A +CMT header carries no index, and the status still comes out REC_UNREAD.
            SmsMessage message = new SmsMessage("\r\n+CMT: ,33\r\n",
                "00040B917360214365F700182130514120900010041F04400438043204350442002020AC");

            Assert.Equal("Привет €", message.MessageText);
            Assert.Equal(SmsMessageClass.Class0, message.SmsMessageClass);
            Assert.Equal(MessageStatus.REC_UNREAD, message.Status);
            Assert.Equal(new DateTime(2012, 3, 15, 14, 2, 9), message.TimeStamp);
        }

        [Fact]
        public void Deliver_SevenBitAfterConcatenationHeader()
        {
            // After a user data header, 7-bit text starts at the next septet boundary. Reading
            // from the header's last bit would shift every character.
            SmsMessage message = new SmsMessage("00440B917360214365F70000213051412090000F050003AA0201A061391DF4769701");

            Assert.Equal("Part one", message.MessageText);
        }

        [Fact]
        public void StatusReport_GivesRecipientAndDeliveryTime()
        {
            // A status report has no text. Address is the recipient, and TimeStamp is the delivery
            // time.
            SmsMessage report = new SmsMessage("00060508A168214365213051412090002130514130000000");

            Assert.Equal("86123456", report.Address);
            Assert.Equal(new DateTime(2012, 3, 15, 14, 3, 0), report.TimeStamp);
            Assert.Equal(string.Empty, report.MessageText);
        }

        [Fact]
        public void LongText_ExtensionCharactersCountTwoSeptets()
        {
            // 157 plain characters plus two extension characters of two septets each make 161, one
            // over the 160-septet limit.
            string text = new string('a', 157) + "[]";
            int septets;
            text.SeptetsFromString(out septets);
            Assert.Equal(161, septets);
            // Over the limit, FormatSmsInPdu throws rather than cutting the text.
            Assert.Throws<ApplicationException>(() => SMS.FormatSmsInPdu("+37060000000", text, out septets));

            // '@' is one septet and '{' and '€' are two each: 156 + 4 = 160 septets, which pack
            // into 140 octets. The other 11 octets are the header for this address.
            text = new string('@', 156) + "{€";
            int octets;
            string pdu = SMS.FormatSmsInPdu("12345", text, out octets);
            Assert.Equal(11 + 140, octets);
            SmsMessage sent = new SmsMessage(pdu);
            Assert.Equal(text, sent.MessageText);
            Assert.Equal("12345", sent.Address);
        }

        [Fact]
        public void MessageIndication_ParsesModemAnswers()
        {
            MessageIndication indication = new MessageIndication();
            // Ranges such as "0-3" and "0,2-3" expand into every value they cover.
            indication.ParseSupported("\r\n+CNMI: (0-3),(0,1),(0,2-3),(0-2),(0,1)\r\n");
            indication.ParseCurrent("\r\n+CNMI: 2,1,0,0,0\r\n");
            // A plain OK answer must leave the values parsed before it unchanged.
            indication.ParseCurrent("\r\nOK\r\n");

            Assert.Equal(new[] { 0, 1, 2, 3 }, indication.SupMode);
            Assert.Equal(new[] { 0, 1 }, indication.SupMt);
            Assert.Equal(new[] { 0, 2, 3 }, indication.SupBm);
            Assert.Equal(new[] { 0, 1, 2 }, indication.SupDs);
            Assert.Equal(new[] { 2, 1, 0, 0 }, new[] { indication.Mode, indication.Mt, indication.Bm, indication.Ds });
        }

        [Fact]
        public void CommandResponse_LogLineShowsControlCharacters()
        {
            // The log line holds the command, then each response in order, with CR, LF and Ctrl+Z
            // written out as tags.
            CommandResponse response = new CommandResponse("AT+CMGS=16\r",
                new List<string> { "\r\n> 0011\x1A", "\r\n+CMGS: 7\r\n", "\r\nOK\r\n" });

            Assert.Equal("AT+CMGS=16<CR><CR><LF>> 0011<CTRL+Z><CR><LF>+CMGS: 7<CR><LF><CR><LF>OK<CR><LF>",
                response.GetFormatedString());
        }
    }
}
