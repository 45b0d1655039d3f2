using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using GH1x00Configurator.Common;
using GH1x00Configurator.Common.Messages;
using GH1x00Configurator.GPS;
using GH1x00Configurator.GPS.Protocol;
using GH1x00Configurator.GPS.Protocol.Messages;
using GH1x00Configurator.GPS.Protocol.YModem;
using Xunit;

namespace GH1x00Configurator.Tests.Gps
{
    public class ProtocolTests
    {
        public static IEnumerable<object[]> Requests()
        {
            // "a,b" is a single parameter, so its comma is escaped as "a\,b" in the request text.
            var main = ConfigMessageBuilder.Create(ConfigMessageType.GEN, "GEN", "1", "a,b");
            var pairs = new Dictionary<IRequestMessage, string>
            {
                { new BatteryRequestMessage(), "#GET:BAT\r" },
                { new ChGhPswRequest("12"), "#GH+SETPSW=12\r" },
                { new ConfigRequestMessage(7), "#GET:CFG7\r" },
                { new DeleteConfigRequestMessage(7), "#del:cfg.007\r" },
                { new DeviceTimeRequestMessage(), "#GET:TIME\r" },
                { new FormatRequestMessage(), "#FORMAT\r" },
                { new GHStatusRequestMessage(), "#GH+PSW?\r" },
                { new GetCfgRequestMessage(2), "#GET:CFG2\r" },
                { new MainRequestMessage(1), "#GH+MAIN=1\r" },
                { new ProtocolVersionRequestMessage(), "#GET:PROTOCOL\r" },
                { new ReadRequestMessage(1), "#READ:CFG1\r" },
                { new ResetRequestMessage(), "#DEFAULT\r" },
                { new RestartRequestMessage(), "#RST\r" },
                { new RingtonePlayRequestMessage(), "#GH+RING=OFF\r" },
                { new RingtonePlayRequestMessage(4), "#GH+RING=4,1\r" },
                { new SaveConfigurationRequest(3), "#SAVE:CFG3\r" },
                { new ScanRfRequestMessage(), "SCAN_RF\r" },
                { new SetConfigRequestMessage(main), "GEN:1,a\\,b\r" },
                { new SetConfigureModeRequest(true), "#CONFIG_MODE\r" },
                { new SetConfigureModeRequest(false), "#CONFIG_EXIT\r" },
                { new SetDebugRequest(DebugMode.On), "#DEBUG=1\r" },
                { new SetGHUnlockRequest("99"), "#GH+UNLOCK=99\r" },
                { new SetGhPswRequest("12"), "#GH+PSW=12\r" },
                { new SetPukRequest("1111", "2222"), "#SIM+PUK=1111,2222\r" },
                { new SetTimeRequestMessage(new DateTime(2014, 3, 7, 9, 5, 2)), "#TIME:2014.03.07 09:05:02\r" },
                { new SimStatusRequestMessage(), "#SIM+PIN?\r" },
                { new TimeRequestMessage(), "#GET:TIME\r" },
                { new UartBootModeSetRequest(), "YMODEM_SEND\r" },
                { new VersionRequestMessage(), "#GET:VER\r" },
                { new YModemRecieveModeRequest(), "YMODEM_RECEIVE:geo.000\r" },
            };
            // The type name plus the text length names each case. RingtonePlay and
            // SetConfigureMode appear twice and are told apart by length.
            return pairs.Select(p => new object[] { p.Key.GetType().Name + " " + p.Value.Length, p.Key, p.Value });
        }

        [Theory]
        [MemberData(nameof(Requests))]
        public void RequestText(string name, IRequestMessage request, string expected)
        {
            Assert.Equal(expected, request.Request);
        }

        public static IEnumerable<object[]> Sections()
        {
            // Each parser on an answer that also holds lines of other sections; the result as the
            // device would get it back.
            var rows = new List<object[]>
            {
                new object[] { new ConfigAxlParser(), "AXL1:1,x,5,6,7\r\n", "AXL1:1,x,5,6,7\r" },
                new object[] { new ConfigBatteryAlarmParser(), "ABAT:08,10\r\n", "ABAT:08,10\r" },
                new object[] { new ConfigCallParser(), "CALL0:7,7,5553\r\nCALL1:1,2,3\r\n", "CALL0:7,7,5553\rCALL1:1,2,3\r" },
                new object[] { new ConfigDataParser(), "DATA0:5,383 12\r\n", "DATA0:5,383 12\r" },
                new object[] { new ConfigDaylightParser(), "DLS:1,2,M3,M10\r\n", "DLS:1,2,M3,M10\r" },
                new object[] { new ConfigDlsParser(), "DLS:1,1.0,M3.5.0/2:00,M10.5.0/3:00\r\n", "DLS:1,1.0,M3.5.0/2:00,M10.5.0/3:00\r" },
                new object[] { new ConfigAlarmParser(), "ALM:60,0,10,1\r\n", "ALM:60,0,10,1\r" },
                new object[] { new ConfigAlarmDataParser(), "AD:0,1,2\r\n", "AD:0,1,2\r" },
                new object[] { new ConfigManDownParser(), "MD:1,45,2,30,5\r\n", "MD:1,45,2,30,5\r" },
                new object[] { new ConfigManDownParser(), "MD:1,45,2,30\r\n", "MD:1,45,2,30\r" },
                new object[] { new ConfigMovemSensorParser(), "SMS:1,x\r\nMS:0\r\n", "MS:0\r" },
                new object[] { new ConfigOutParser(), "OUT:03,0\r\n", "OUT:03,0\r" },
                new object[] { new ConfigParkingParser(), "PARK:100\r\n", "PARK:100\r" },
                new object[] { new ConfigProfileParser(), "PRF:2\r\n", "PRF:2\r" },
                new object[] { new ConfigSecurityParser(), "PWD:,1\r\n", "PWD:~,1\r" },
                new object[] { new ConfigSillentCallParser(), "SCLL:0,10\r\n", "SCLL:0\r" },
                new object[] { new ConfigSysParser(), "SYS:0,0,1\r\n", "SYS:0,0,1\r" },
                new object[] { new ConfigTemperatureNotificationParser(), "TEMP:60,5,40,2,1\r\n", "TEMP:60,5,40,2,1\r" },
                new object[] { new ConfigCrashdetectorParser(), "CRSHD:3\r\n", "CRSHD:3\r" },
                new object[] { new ConfigTrackParser(), "TRACK:020,0\r\n", "TRACK:020,0\r" },
                new object[] { new ConfigAgpsParser(), "AGPS:1,24,a.b,80\r\n", "AGPS:1,24,a.b,80\r" },
                new object[] { new ConfigAGpsParser(), "AGPS:1\r\n", "AGPS:1\r" },
                new object[] { new ConfigFilterParser(), "FLTR:1,0," + string.Join(",", Enumerable.Range(3, 20)) + "\r\n", "FLTR:1,0\r" },
                new object[] { new MainSndParser(), "SND:5,5,5,1,1,1,10,5\r\n", "SND:5,5,5,1,1,1,10,5\r" },
                new object[] { new ConfigGenParser(), "AGEN:9\r\nGEN:1,a\\,b,~\r\n", "GEN:1,a\\,b,~\r" },
                new object[] { new ConfigGpsParser(), "AGPS:0\r\nGPS:1,1,120\r\n", "GPS:1,1,120\r" },
                new object[] { new ConfigKeyboardParser(), "KEY0:0,~\r\nKEY1:5,x\r\nKT:1\r\n", "KEY0:0,~\rKEY1:5,x\r" },
                new object[] { new MainRqstParser(), "RQST:POSITION,1\r\nRQST1:STATUS,2\r\n", "RQST:POSITION,1\rRQST1:STATUS,2\r" },
            };
            // Each generic answer opens with an X-prefixed line the parser must skip. "~" and the
            // escaped ";" must come back as sent.
            foreach (var row in new[]
            {
                new object[] { new ConfigPtsParser(), "PTS" }, new object[] { new ConfigGeofenceParser(), "GEO" },
                new object[] { new ConfigAm1Parser(), "AM1" }, new object[] { new ConfigAm2Parser(), "AM2" },
                new object[] { new ConfigAm3Parser(), "AM3" }, new object[] { new ConfigKeyboardTimingParser(), "KT" },
                new object[] { new ConfigGsmParser(), "GSM" }, new object[] { new ConfigCiaParser(), "CIA" },
                new object[] { new ConfigAaParser(), "AA" }, new object[] { new ConfigAocParser(), "AOC1" },
                new object[] { new ConfigSmsParser(), "SMS" }, new object[] { new ConfigGprsParser(), "GPRS" },
                new object[] { new ConfigApnParser(), "APN3" }, new object[] { new ConfigServerParser(), "SRV" },
                new object[] { new ConfigNotificationsParser(), "NTFY" }, new object[] { new ConfigTimeParser(), "TIME" },
                new object[] { new ConfigPeriodicalDataParser(), "PD" }, new object[] { new MainSmsFormatParser(), "SF0" },
                new object[] { new ConfigCallTableParser(), "CT1" }, new object[] { new ConfigSmsTableParser(), "ST0" },
                new object[] { new MainMainParser(), "MAIN" },
            })
                rows.Add(new[] { row[0], "X" + row[1] + ":0\r\n" + row[1] + ":7,~,x\\;y\r\n", row[1] + ":7,~,x\\;y\r" });
            // The answer length separates the two ConfigManDownParser rows, which have 4 and 5
            // parameters.
            return rows.Select(r => new object[] { r[0].GetType().Name + " " + r[1].ToString().Length }.Concat(r).ToArray());
        }

        [Theory]
        [MemberData(nameof(Sections))]
        public void SectionParser(string name, IMessageParser parser, string answer, string expected)
        {
            IResponseMessage response = parser.ParseMessage(answer);

            // A parser returns either one message or a collection, so both shapes are turned into
            // text.
            var single = response as IConfigResponseMessage;
            string text = single != null
                              ? single.ConfigurationMessage.ToString()
                              : ((IConfigResposeMessageCollection)response).ConfigurationMessages.ToString();
            Assert.Equal(expected, text);
            // An answer without the parser's section parses to null.
            Assert.Null(parser.ParseMessage("NONE:1\r\n"));
        }

        /// <summary>
        /// This builds the answer the device sends: each default line ended with "\n", then "OK\r"
        /// as the closing status.
        /// </summary>
        private static string DeviceAnswer(Func<ConfigMessage, bool> which)
        {
            return string.Concat(DefaultConfiguration.DefaultConfigurationLocal.Cast<ConfigMessage>()
                                     .Where(which).Select(m => m.ToString() + "\n")) + "OK\r";
        }

        [Fact]
        public void ConfigurationParser_ReadsAWholeProfileAnswer()
        {
            // MAIN and SND are left out because they belong to the main answer, not a profile.
            string answer = DeviceAnswer(m => m.MessageCode != "MAIN" && m.MessageCode != "SND");

            var result = (IConfigResposeMessageCollection)new ConfigurationParser().ParseMessage(answer);

            ConfigMessages messages = result.ConfigurationMessages;
            Assert.Equal(4, messages.FindByType(ConfigMessageType.APN).Count);
            Assert.Equal("DLS:0,1.0,M3.5.0/02:00,M10.5.0/03:00\r", messages.FindFirstByType(ConfigMessageType.DLS).ToString());
            // The GPS line must round-trip exactly as it was sent.
            Assert.Equal(answer.Split('\n').First(l => l.StartsWith("GPS:")), messages.FindFirstByType(ConfigMessageType.GPS).ToString());
            // An ERROR status gives null, while an unknown code throws GPS.NotSupportedException.
            Assert.Null(new ConfigurationParser().ParseMessage(answer.Replace("OK\r", "ERROR\r")));
            Assert.Throws<GPS.NotSupportedException>(() => new ConfigurationParser().ParseMessage(answer.Replace("GPS:", "GPX:")));
        }

        [Fact]
        public void MainConfigurationParser_ReadsTheMainAnswer()
        {
            string answer = DeviceAnswer(m => m.MessageCode == "MAIN" || m.MessageCode == "SND" || m.MessageCode == "RQST");

            ConfigMessages messages = ((IConfigResposeMessageCollection)new MainConfigurationParser().ParseMessage(answer)).ConfigurationMessages;

            // The whole main answer round-trips once the "\n" endings and the "OK\r" status are
            // removed.
            Assert.Equal(answer.Replace("\n", string.Empty).Replace("OK\r", string.Empty), messages.ToString());
            Assert.Throws<GPS.NotSupportedException>(() => new MainConfigurationParser().ParseMessage(answer.Replace("SND:", "SNX:")));
        }

        [Fact]
        public void PacketBuilder_FramesAFileAsYModemBlocks()
        {
            string path = Path.Combine(Path.GetTempPath(), "geo.007");
            byte[] data = Enumerable.Range(0, 1500).Select(i => (byte)i).ToArray();
            File.WriteAllBytes(path, data);

            IList<Packet> packets = new PacketBuilder().BuildFromFile(path);
            File.Delete(path);

            // The CRC is checked on the nine ASCII digits before it is trusted on block data.
            Assert.Equal(0x31C3, PacketBuilder.Crc16(Encoding.ASCII.GetBytes("123456789"), 0, 9));
            // Five packets: the header, two 1024-byte blocks, EOT and the closing empty header.
            Assert.Equal(5, packets.Count);
            byte[] header = packets[0].Buffer;
            // The header is a 128-byte block numbered 0, followed by its complement 0xFF.
            Assert.Equal(new byte[] { 0x01, 0x00, 0xFF }, header.Take(3));
            // 13 bytes: "geo.007\0" is 8 and "1500\0" is 5.
            Assert.Equal("geo.007\01500\0", Encoding.ASCII.GetString(header, 3, 13));
            byte[] last = packets[2].Buffer;
            // The second data block starts with STX, then block number 2 and its complement 0xFD.
            Assert.Equal(new byte[] { 0x02, 0x02, 0xFD }, last.Take(3));
            // 1500 - 1024 leaves 476 bytes of data for the second block.
            Assert.Equal(data.Skip(1024), last.Skip(3).Take(476));
            // The remaining 548 bytes are padded with 0x1A.
            Assert.All(last.Skip(3 + 476).Take(1024 - 476), b => Assert.Equal(0x1A, b));
            ushort crc = PacketBuilder.Crc16(last, 3, 1024);
            // The CRC follows the 3 header bytes and 1024 data bytes, high byte first.
            Assert.Equal(new[] { (byte)(crc >> 8), (byte)crc }, last.Skip(1027));
            Assert.Equal(new byte[] { 0x04 }, packets[3].Buffer);
            // 130 zero bytes: an empty 128-byte block plus its two CRC bytes. This empty header
            // ends the batch.
            Assert.Equal(new byte[] { 0x01, 0x00, 0xFF }.Concat(new byte[130]), packets[4].Buffer);
        }
    }
}
