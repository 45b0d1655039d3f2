using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using GH1x00Configurator.DataStorage;
using GH1x00Configurator.GSM;
using SMSMenu;
using SMSMenu.GUI;
using Xunit;

namespace GH1x00Configurator.Tests.Sms
{
    /// <summary>
    /// The SMS plugin's classes as the program joins them, on the database StorageAccess.Initialize creates.
    /// </summary>
    [Collection(TestEnvironment.Name)]
    public class SmsTests
    {
        private const string Fix = "FIX! Id:GH1 Imei:352000000000001 Time:2024-05-01 12:30:00 Fix:54.687200,25.279700 Sat:7 Cell:1a2b";

        public SmsTests()
        {
            StorageAccess.Initialize();
        }

        /// <summary>An SMS-DELIVER as a modem gives it (7-bit text, no service centre).</summary>
        private static SmsMessage Deliver(string text, DateTime time, string number = "+37060000001")
        {
            int septets;
            List<int> packed = text.SeptetsFromString(out septets);
            return new SmsMessage("0004" + (number.Length - 1).ToString("X2") + "91" + number.TrimStart('+').ToSemiOctets() + "0000"
                + (time.ToString("yyMMddHHmmss") + "00").ToSemiOctets() + septets.ToString("X2") + packed.OctetsFromSeptets());
        }

        [Theory]
        [InlineData(Fix, SmsResponseType.Fixture, SmsResponseDataType.Location | SmsResponseDataType.Cell)]
        [InlineData("ALARM! Id:GH1 Fix:54.1,25.2 Sat:5 Cause:4", SmsResponseType.Alarm, SmsResponseDataType.Location | SmsResponseDataType.Cause)]
        [InlineData("INF! Id:GH1 Version:1.0.2 Bat_Lvl:80 SigLvl:60 Prof:2 OpId:24601", SmsResponseType.Information,
            SmsResponseDataType.Version | SmsResponseDataType.BatteryLevel | SmsResponseDataType.SignalLevel | SmsResponseDataType.Profile | SmsResponseDataType.Operator)]
        [InlineData("GEO! Id:GH1 GeoZone:3", SmsResponseType.Geofence, SmsResponseDataType.Geofence)]
        public void ReplyIsParsedIntoItsKindAndFields(string text, SmsResponseType kind, SmsResponseDataType data)
        {
            ISmsResponse response = SmsResponseParser.ParseResponse(Deliver(text, DateTime.Now));

            Assert.Equal(kind, response.SmsResponseType);
            Assert.Equal(data, response.SmsResponseDataType);
            Assert.Equal("GH1", response.ID);
        }

        [Fact]
        public void UnknownTextGivesNoResponseAndAnEmptyFixThrows()
        {
            Assert.Null(SmsResponseParser.ParseResponse(Deliver("Hello", DateTime.Now)));
            Assert.Throws<FormatException>(() => SmsResponseParser.ParseResponse(Deliver("FIX! Fix:, Sat:3", DateTime.Now)));
        }

        [Fact]
        public void LocationRepliesOfADeviceBecomePushpinsAtTheirPosition()
        {
            var messages = new List<SmsMessage> { Deliver(Fix, DateTime.Now.AddMinutes(-1)), Deliver("INF! Id:GH1 Version:1", DateTime.Now) };

            var locations = SmsResponseParser.GetAllLocations(messages);
            var pushpin = SmsResponseParser.PushpinCollectionFromSmsLocationList(locations["352000000000001"]).Cast<Jalterex.Mapping.Pushpin>().Single();

            Assert.Equal(54.6872, pushpin.Location.Lat, 4);
            Assert.Equal(25.2797, pushpin.Location.Long, 4);
        }

        [Fact]
        public void ReceivedMessageIsStoredListedInTheInboxAndDeleted()
        {
            SmsMessage message = Deliver("Inbox test " + Guid.NewGuid().ToString("N").Substring(0, 8), DateTime.Now.AddHours(-1));
            SmsMessageStorage.Default.AddReceivedSmsMessages(new List<SmsMessage> { message });
            Assert.Contains(StorageAccess.GetSmsStorage().ReadSms((byte)SmsMessageType.Received).Rows.Cast<System.Data.DataRow>(), r => (string)r["PDU"] == message.PduString);

            using (var inbox = new SmsInbox())
            {
                inbox.CreateControl();
                Assert.Contains(inbox.GetMessages(DateTime.MinValue, DateTime.MaxValue), m => m.MessageText == message.MessageText);
            }

            // The rows read back from the database carry their ids, so they are deleted there as well.
            var stored = SmsMessageStorage.Default.ReceivedSmsMessages.Where(r => r.PDU == message.PduString).ToList();
            Assert.True(SmsMessageStorage.Default.RemoveReceivedSmsMessages(stored));
        }

        [Fact]
        public void SentMessageStoredLaterIsAddedToTheSentList()
        {
            using (var sent = new SmsSentItems())
            {
                sent.CreateControl();
                int octets;
                string text = "Sent test " + Guid.NewGuid().ToString("N").Substring(0, 8);
                SmsMessageStorage.Default.AddSentSmsMessages(new List<SmsMessageRowData> {
                    new SmsMessageRowData(SMS.FormatSmsInPdu("+37060000001", text, out octets), DateTime.Now) });

                Assert.Contains(sent.GetMessages(DateTime.MinValue, DateTime.MaxValue), m => m.MessageText == text && m.Address == "+37060000001");
            }
        }

        [Fact]
        public void CommandsPanelShowsTheLatestStoredReplyOfEachKind()
        {
            SmsMessageStorage.Default.AddReceivedSmsMessages(new List<SmsMessage> {
                Deliver(Fix.Replace("GH1", "OLD"), DateTime.Now.AddHours(-3)), Deliver(Fix.Replace("GH1", "NEW"), DateTime.Now.AddHours(-2)) });

            using (var commands = new SmsCommands())
            {
                commands.RefreshMessages(false, false);

                var panel = (SmsResponsePanel)commands.Controls.Find("locationSmsResponsePanel", true).Single();
                Assert.Equal("NEW", panel.SmsResponse.ID);
            }
        }

        [Fact]
        public void RequestButtonsGiveTheRequestText()
        {
            using (var form = new Form())
            using (var commands = new SmsCommands { Dock = DockStyle.Fill })
            {
                form.Controls.Add(commands);
                form.Show();
                var texts = new List<string>();
                commands.RequestButtonPressed += (sender, e) => texts.Add((string)sender);
                var tabs = (TabControl)commands.Controls.Find("tabControl1", true).Single();

                ((Button)commands.Controls.Find("getPositionButton", true).Single()).PerformClick();
                tabs.SelectedTab = (TabPage)commands.Controls.Find("miscTabPage", true).Single();
                ((ComboBox)commands.Controls.Find("cfComboBox", true).Single()).SelectedIndex = 2;
                ((Button)commands.Controls.Find("CFButton", true).Single()).PerformClick();

                Assert.Equal(new[] { "FIX?", "CF3" }, texts);
            }
        }
    }
}
