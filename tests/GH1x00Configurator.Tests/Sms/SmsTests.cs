/*
 * Tests the SMS plugin against the initialized database. The tests cover parsing of tracker
 * replies, turning locations into map pushpins, keeping the received and sent lists in step with
 * the database, and the command panel's layout and request texts. Deliver builds SMS-DELIVER PDUs
 * so that the parser and storage see messages in the form a modem supplies. One test starts
 * ModemSim.exe, connects the shared SMS.Default to it, and runs a full request and answer through
 * the plugin's panels. While that test runs it removes listeners other tests left on SMS.Default,
 * and it puts them back in a finally block.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using GH1x00Configurator.Common.Plugins;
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
            // The PDU follows GSM 03.40: "00" means no service centre and "04" is the first octet
            // of a deliver message. Next come the count of address digits, the international type
            // "91", and the swapped digits. "0000" sets the protocol id and the 7-bit default
            // coding. Then come the timestamp with a zero zone, the septet count in hex, and the
            // packed text. For "+37060000001" the digit count is 11, written "0B"; "Hello" gives a
            // septet count of "05".
            return new SmsMessage("0004" + (number.Length - 1).ToString("X2") + "91" + number.TrimStart('+').ToSemiOctets() + "0000"
                + (time.ToString("yyMMddHHmmss") + "00").ToSemiOctets() + septets.ToString("X2") + packed.OctetsFromSeptets());
        }

        /// <summary>
        /// Each case gives the reply text, the expected reply type and the expected flags OR-ed
        /// together.
        /// </summary>
        [Theory]
        [InlineData(Fix, SmsResponseType.Fixture, SmsResponseDataType.Location | SmsResponseDataType.Cell)]
        [InlineData("ALARM! Id:GH1 Fix:54.1,25.2 Sat:5 Cause:4", SmsResponseType.Alarm, SmsResponseDataType.Location | SmsResponseDataType.Cause)]
        [InlineData("INF! Id:GH1 Version:1.0.2 Bat_Lvl:80 SigLvl:21 Prof:2 OpId:24601", SmsResponseType.Information,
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
        public void UnknownTextGivesNoResponseAndAnEmptyFixHasNoLocation()
        {
            // Text that matches no known reply prefix parses to null rather than to an empty
            // response.
            Assert.Null(SmsResponseParser.ParseResponse(Deliver("Hello", DateTime.Now)));
            ISmsResponse emptyFix = SmsResponseParser.ParseResponse(Deliver("FIX! Fix:, Sat:3", DateTime.Now));
            Assert.Equal(SmsResponseType.Fixture, emptyFix.SmsResponseType);
            // "Fix:," carries no coordinates, so the reply is still a Fixture but without the
            // Location flag.
            Assert.Equal((SmsResponseDataType)0, emptyFix.SmsResponseDataType & SmsResponseDataType.Location);
        }

        [Fact]
        public void LocationRepliesOfADeviceBecomePushpinsAtTheirPosition()
        {
            var messages = new List<SmsMessage> { Deliver(Fix, DateTime.Now.AddMinutes(-1)), Deliver("INF! Id:GH1 Version:1", DateTime.Now) };

            // The INF reply has no position, so the only location comes from Fix, keyed by its
            // Imei; Single at the next line checks this.
            var locations = SmsResponseParser.GetAllLocations(messages);
            var pushpin = SmsResponseParser.PushpinCollectionFromSmsLocationList(locations["352000000000001"]).Cast<Jalterex.Mapping.Pushpin>().Single();

            // Compared to four decimal places, the Fix coordinates 54.687200 and 25.279700.
            Assert.Equal(54.6872, pushpin.Location.Lat, 4);
            Assert.Equal(25.2797, pushpin.Location.Long, 4);
        }

        [Fact]
        public void ReceivedMessageIsStoredListedInTheInboxAndDeleted()
        {
            SmsMessage message = Deliver("Inbox test " + Guid.NewGuid().ToString("N").Substring(0, 8), DateTime.Now.AddHours(-1));
            int before = SmsMessageStorage.Default.ReceivedSmsMessages.Count;
            SmsMessageStorage.Default.AddReceivedSmsMessages(new List<SmsMessage> { message });
            // Adding to SmsMessageStorage writes the message through to the database, where its
            // PDU string is found.
            Assert.Contains(StorageAccess.GetSmsStorage().ReadSms((byte)SmsMessageType.Received).Rows.Cast<System.Data.DataRow>(), r => (string)r["PDU"] == message.PduString);

            using (var inbox = new SmsInbox())
            {
                // CreateControl builds the inbox control without placing it on a form.
                inbox.CreateControl();
                Assert.Contains(inbox.GetMessages(DateTime.MinValue, DateTime.MaxValue), m => m.MessageText == message.MessageText);
            }

            // The row added in this session carries the id the database gave it, so it is deleted there as well.
            var stored = SmsMessageStorage.Default.ReceivedSmsMessages.Where(r => r.PDU == message.PduString).ToList();
            // Removal succeeds only for rows found by PDU, and the following checks confirm both
            // the in-memory list and the database lose them.
            Assert.True(SmsMessageStorage.Default.RemoveReceivedSmsMessages(stored));
            Assert.Equal(before, SmsMessageStorage.Default.ReceivedSmsMessages.Count);
            Assert.DoesNotContain(StorageAccess.GetSmsStorage().ReadSms((byte)SmsMessageType.Received).Rows.Cast<System.Data.DataRow>(), r => (string)r["PDU"] == message.PduString);
        }

        [Fact]
        public void SentMessageStoredLaterIsAddedToTheSentList()
        {
            using (var sent = new SmsSentItems())
            {
                sent.CreateControl();
                int octets;
                string text = "Sent test " + Guid.NewGuid().ToString("N").Substring(0, 8);
                // The same request sent twice: a sent PDU holds no time, and each send is a row of its own.
                string pdu = SMS.FormatSmsInPdu("+37060000001", text, out octets);
                SmsMessageStorage.Default.AddSentSmsMessages(new List<SmsMessageRowData> {
                    new SmsMessageRowData(pdu, DateTime.Now.AddMinutes(-1)), new SmsMessageRowData(pdu, DateTime.Now) });

                // Two rows are expected even though both PDUs are identical.
                Assert.Equal(2, sent.GetMessages(DateTime.MinValue, DateTime.MaxValue).Count(m => m.MessageText == text && m.Address == "+37060000001"));
            }
        }

        [Fact]
        public void CommandsPanelShowsTheLatestStoredReplyOfEachKind()
        {
            SmsMessageStorage.Default.AddReceivedSmsMessages(new List<SmsMessage> {
                Deliver(Fix.Replace("GH1", "OLD"), DateTime.Now.AddHours(-3)), Deliver(Fix.Replace("GH1", "NEW"), DateTime.Now.AddHours(-2)),
                Deliver("ALARM! Id:NEW Fix:54.1,25.2 Sat:5 Cause:4", DateTime.Now.AddHours(-2)),
                Deliver("INF! Id:NEW Version:1.0.2 SigLvl:21", DateTime.Now.AddHours(-2)), Deliver("GEO! Id:NEW GeoZone:3", DateTime.Now.AddHours(-2)) });

            using (var form = new Form())
            using (var commands = new SmsCommands { Dock = DockStyle.Fill })
            {
                form.Controls.Add(commands);
                form.Show();
                commands.RefreshMessages(false, false);

                var panel = (SmsResponsePanel)commands.Controls.Find("locationSmsResponsePanel", true).Single();
                Assert.Equal("NEW", panel.SmsResponse.ID);
                // The replies shown leave each group's request buttons in front, where a click reaches them.
                foreach (string name in new[] { "getPositionButton", "startAlarmButton", "stopAlarmButton", "getSystemInfoButton", "restartDeviceButton", "geofenceButton" })
                {
                    Control button = commands.Controls.Find(name, true).Single();
                    // Location is in the parent's coordinates, matching the sibling Bounds checked
                    // next.
                    Point centre = button.Location + new Size(button.Width / 2, button.Height / 2);
                    // WinForms keeps the front-most child first in Controls, so the first child
                    // containing the centre is the one on top; the test expects that to be the
                    // button itself, not a response panel.
                    Assert.Same(button, button.Parent.Controls.Cast<Control>().First(c => c.Bounds.Contains(centre)));
                }
            }
        }

        [Fact]
        public void RequestIsSentTheAnswerShowsAndTheInboxListsItOnceWithTheSimMessages()
        {
            string onSim = "On the SIM " + Guid.NewGuid().ToString("N").Substring(0, 8);
            // A random number in the range lets this run's answer be told apart from answers
            // stored by earlier runs.
            string number = "+3706" + new Random().Next(1000000, 9999999);
            var modem = Process.Start(new ProcessStartInfo("mono", "\"" + Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "ModemSim.exe") + "\" --message +37060000005 \"" + onSim + "\"")
            {
                UseShellExecute = false, RedirectStandardOutput = true, RedirectStandardError = true
            });
            modem.ErrorDataReceived += (sender, e) => { };
            // Reading standard error asynchronously with an empty handler keeps that pipe drained
            // so the child cannot block on it.
            modem.BeginErrorReadLine();
            // The modem's listeners left by other tests' panels are put aside meanwhile (not its own, which reads the notices).
            FieldInfo[] events = typeof(SMS).GetFields(BindingFlags.Instance | BindingFlags.NonPublic)
                .Where(f => f.FieldType.Name.StartsWith("EventHandler") && f.Name != "atCommandResponse").ToArray();
            // The listeners are kept in the same order as events so the finally block can restore
            // each one to its own field.
            object[] listeners = events.Select(f => f.GetValue(SMS.Default)).ToArray();
            foreach (FieldInfo field in events)
                field.SetValue(SMS.Default, null);
            var boxes = new List<string>();
            try
            {
                SMS.Default.PortName = modem.StandardOutput.ReadLine().Substring("PTY ".Length);
                // Timeouts of 3000 ms bound every read and write to the child.
                SMS.Default.ReadTimeout = SMS.Default.WriteTimeout = 3000;
                SMS.Default.NewMessageIndication = true;
                Assert.True(SMS.Default.Connect());
                var plugin = new SmsMenu();
                using (var form = new Form())
                using (var timer = new Timer { Interval = 100 })
                {
                    PluginsUserControl commands = plugin.MenuItems["panelCommands"], inbox = plugin.MenuItems["panelInbox"];
                    commands.Dock = inbox.Dock = DockStyle.Fill;
                    form.Controls.Add(commands);
                    form.Show();
                    timer.Tick += (sender, e) =>
                    {
                        foreach (Form open in Application.OpenForms.Cast<Form>().Where(f => f.Modal).ToList())
                        {
                            boxes.Add(open.Text);
                            open.DialogResult = DialogResult.Cancel;
                        }
                    };
                    timer.Start();
                    commands.Controls.Find("recipientTextBox", true).Single().Text = number;
                    ((TabControl)commands.Controls.Find("tabControl1", true).Single()).SelectedTab = (TabPage)commands.Controls.Find("sysInfoTabPage", true).Single();
                    ((Button)commands.Controls.Find("getSystemInfoButton", true).Single()).PerformClick();
                    // The answer is read with the sending, or, if it comes later, the next time the program talks to the modem.
                    var info = (SmsResponsePanel)commands.Controls.Find("infoSmsResponsePanel", true).Single();
                    // The loop waits up to 20 rounds of 200 ms. Sending "AT" gives the program a
                    // chance to read notices from the modem, and DoEvents runs queued UI work so
                    // the panel can update.
                    for (int wait = 0; wait < 20 && (info.SmsResponse.Message == null || info.SmsResponse.Message.Address != number); wait++)
                    {
                        System.Threading.Thread.Sleep(200);
                        SMS.Default.SendCommand("AT");
                        Application.DoEvents();
                    }

                    Assert.Empty(boxes);
                    var answer = info.SmsResponse;
                    Assert.Equal(new object[] { SmsResponseType.Information, number }, new object[] { answer.SmsResponseType, answer.Message.Address });
                    // Exactly one sent row goes to this number, so the request was stored once.
                    Assert.Single(SmsMessageStorage.Default.SentSmsMessages, r => new SmsMessage(r.PDU).Address == number);

                    // The SIM holds its message and the answer, in the stand-in's 20 places.
                    var list = (SmsInbox)inbox.Controls.Cast<Control>().Single(c => c is SmsInbox);
                    // RefreshMemoryUsage is non-public and is called through reflection to update
                    // the label before it is read.
                    typeof(SmsListBase).GetMethod("RefreshMemoryUsage", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(list, null);
                    Assert.EndsWith("SIM Memory: 2 used out of 20", list.Controls.Find("memoryStorageCapacityLabel", true).Single().Text);

                    // The Inbox, opened after the answer came, lists what the SIM holds, the answer once.
                    commands.Hide();
                    form.Controls.Add(inbox);
                    // The list is read after the inbox is placed on the form; the answer is on the
                    // SIM and also in storage, and Single checks that it is listed only once.
                    List<SmsMessage> listed = list.GetMessages(DateTime.MinValue, DateTime.MaxValue);
                    Assert.Single(listed, m => m.MessageText == onSim);
                    Assert.Single(listed, m => m.Address == number);
                }
            }
            finally
            {
                // Cleanup runs even when an assertion fails: disconnect, end the child process,
                // then restore every saved listener.
                SMS.Default.Disconnect();
                modem.Kill();
                for (int i = 0; i < events.Length; i++)
                    events[i].SetValue(SMS.Default, listeners[i]);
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
                // The handler's sender carries the request text.
                commands.RequestButtonPressed += (sender, e) => texts.Add((string)sender);
                var tabs = (TabControl)commands.Controls.Find("tabControl1", true).Single();

                ((Button)commands.Controls.Find("getPositionButton", true).Single()).PerformClick();
                // The CF button reads the combo box on the misc tab; selecting index 2 is expected
                // to produce "CF3".
                tabs.SelectedTab = (TabPage)commands.Controls.Find("miscTabPage", true).Single();
                ((ComboBox)commands.Controls.Find("cfComboBox", true).Single()).SelectedIndex = 2;
                ((Button)commands.Controls.Find("CFButton", true).Single()).PerformClick();

                Assert.Equal(new[] { "FIX?", "CF3" }, texts);
            }
        }
    }
}
