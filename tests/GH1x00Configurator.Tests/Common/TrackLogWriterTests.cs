using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Threading;
using System.Xml;
using GH1x00Configurator.Common.TrackLog;
using GH1x00Configurator.Common.TrackLog.Data;
using Xunit;

namespace GH1x00Configurator.Tests.Common
{
    public class TrackLogWriterTests
    {
        private static readonly DateTime Start = new DateTime(2024, 5, 1, 10, 0, 0, DateTimeKind.Utc);

        private static List<LogEntry> Entries()
        {
            var first = new LogEntry(Start, 54.6872, 25.2797, 120, 42, 7, "4660", 90, 18, "24602", 1.2f, 1.5f, 1.9f, DateTimeKind.Utc);
            first.ExtraData = "67:3900;240:1;";
            var second = new LogEntry(Start.AddMinutes(1), 54.6901, 25.2855, 118, 0, 8, "4661", 180, 20, "24602", 1.1f, 1.4f, 1.8f, DateTimeKind.Utc);
            var noFix = new LogEntry(Start.AddMinutes(2), 0, 0, 0, 0, 0, "4661", 0, 20, "24602", 0f, 0f, 0f, DateTimeKind.Utc);
            return new List<LogEntry> { first, second, noFix };
        }

        private static string Write(TrackLogWriterBase writer, List<string> csvHeader)
        {
            List<LogEntry> entries = Entries();
            string file = Path.GetTempFileName();
            var header = new TrackLogHeader("GH1x00", Start, Start, Start.AddMinutes(2), entries.Count);
            var done = new ManualResetEvent(false);
            AsyncCompletedEventArgs result = null;
            writer.TrackLogWriten += (s, e) => { result = e; done.Set(); };
            if (csvHeader == null)
                writer.WriteTrackLogAsync(header, entries, o => (LogEntry)o, file, Guid.NewGuid());
            else
                writer.WriteTrackLogAsync(header, entries, o => (LogEntry)o, file, Guid.NewGuid(), csvHeader);
            Assert.True(done.WaitOne(10000));
            Assert.Null(result.Error);
            return file;
        }

        [Fact]
        public void TrackLog_WrittenResolvedAndReadBack()
        {
            string file = Write(new TrackLogWriter(), null);

            using (Stream stream = File.OpenRead(file))
            {
                Assert.Equal(2, TrackLogResolver.ResolveTrackLogVersion(stream));
                TrackLogHeader header = TrackLogResolver.GetHeader(stream, DateTimeKind.Utc);
                Assert.Equal("GH1x00", header.DeviceId);
                Assert.Equal(3, header.Locations);
            }

            var reader = new TrackLogReader2();
            var done = new ManualResetEvent(false);
            TrackLogReadCompletedEventArgs read = null;
            reader.TrackLogRead += (s, e) => { read = e; done.Set(); };
            reader.ReadTrackLogAsync(file, Guid.NewGuid());
            Assert.True(done.WaitOne(10000));

            ITrackLogCollection log = read.TrackLogs;
            Assert.Equal(3, log.Count);
            List<LogEntry> written = Entries();
            for (int i = 0; i < written.Count; i++)
            {
                Assert.Equal(written[i].Date, log[i].Date);
                Assert.Equal(written[i].Latitude, log[i].Latitude);
                Assert.Equal(written[i].Longitude, log[i].Longitude);
                Assert.Equal(written[i].Speed, log[i].Speed);
                Assert.Equal(written[i].CellId, log[i].CellId);
                Assert.Equal(written[i].HDOP, log[i].HDOP);
            }
        }

        [Fact]
        public void Header_OfALogWithoutItsLogsElement_IsReadWithoutHanging()
        {
            string text = File.ReadAllText(Write(new TrackLogWriter(), null));
            string headerOnly = text.Substring(0, text.IndexOf("<logs")) + "</trackLog>";
            TrackLogHeader header = null;
            var read = new Thread(() => header = TrackLogResolver.GetHeader(new MemoryStream(System.Text.Encoding.UTF8.GetBytes(headerOnly)), DateTimeKind.Utc)) { IsBackground = true };

            read.Start();

            Assert.True(read.Join(5000));
            Assert.Equal("GH1x00", header.DeviceId);
            Assert.Equal(0, header.Locations);
        }

        [Fact]
        public void Kml_HasTheTrackLineAndOnePlacemarkPerPointWithAFix()
        {
            var kml = new XmlDocument();
            kml.Load(Write(new TrackLog2KMLWriter(), null));
            var ns = new XmlNamespaceManager(kml.NameTable);
            ns.AddNamespace("k", "http://earth.google.com/kml/2.2");

            string line = kml.SelectSingleNode("//k:LineString/k:coordinates", ns).InnerText;
            Assert.Equal("25.2797,54.6872,120 25.2855,54.6901,118 ", line);
            XmlNodeList points = kml.SelectNodes("//k:Point/k:coordinates", ns);
            Assert.Equal(2, points.Count);
            Assert.Equal("25.2855,54.6901,0", points[1].InnerText);
        }

        [Fact]
        public void Csv_HasTheChosenColumnsOnceAndOneLinePerEntry()
        {
            string file = Write(new TrackLog2CSVWriter(), new List<string> { "LocalDate", "Lat", "Long", "Speed", "OperatorCode", "ExtraData", "ExtraData" });

            string[] lines = File.ReadAllLines(file);
            Assert.Equal(4, lines.Length);
            Assert.Equal("LocalDate,Lat,Long,Speed,OperatorCode,ExtraData", lines[0]);
            Assert.Equal("2024-05-01 10:00:00,54.6872,25.2797,42,24602,67:3900;240:1;", lines[1]);
            Assert.Equal("2024-05-01 10:02:00,0,0,0,24602,", lines[3]);
        }
    }
}
