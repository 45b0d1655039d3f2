using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using GH1x00Configurator.Common.TrackLog.Data;

namespace GH1x00Configurator.Common.TrackLog
{
    /// <summary>
    /// Writes a track log as CSV: a first line with the given column names (the data table's
    /// property names, each once), then one line per entry with invariant-culture values.
    /// </summary>
    public class TrackLog2CSVWriter : TrackLogWriterBase
    {
        const char Separator = ',';

        protected override void WriteTrackLog(TrackLogHeader header, IEnumerable data, Converter<object, LogEntry> converter, Stream stream, AsyncOperation asyncOp, SendOrPostCallback reportProgressDelegate)
        {
        }

        protected override void WriteCsvTrackLog(TrackLogHeader header, IEnumerable data, Converter<object, LogEntry> converter, Stream stream, AsyncOperation asyncOp, SendOrPostCallback reportProgressDelegate, List<string> headerCsvFile)
        {
            // Every IO column is bound to ExtraData; its "id:value;" pairs are written once.
            List<string> columns = headerCsvFile.Distinct().ToList();
            // Encoding.UTF8 writes a byte order mark before the header line. Disposing the writer
            // also closes the stream the base class opened.
            using (StreamWriter writer = new StreamWriter(stream, Encoding.UTF8))
            {
                // Column names are written as given, without quoting.
                writer.WriteLine(string.Join(Separator.ToString(), columns.ToArray()));

                int counter = 0;
                foreach (object item in data)
                {
                    counter++;
                    LogEntry entry = converter(item);
                    // Each value goes through Quote. A column name GetValue does not know gives an
                    // empty field, so every line has as many fields as the header.
                    writer.WriteLine(string.Join(Separator.ToString(), columns.Select(c => Quote(GetValue(entry, c))).ToArray()));

                    // Percent of header.Locations, e.g. entry 50 of 200 reports 25.
                    int progress = (int)(((float)counter / (float)header.Locations) * 100);
                    asyncOp.Post(reportProgressDelegate, new ProgressChangedEventArgs(progress, asyncOp.UserSuppliedState));
                    // Gives up the rest of the time slice so other threads can run between lines.
                    Thread.Sleep(0);
                }
            }
        }

        /// <summary>
        /// Column names match case-sensitively. Date and LocalDate both give entry.Date with the
        /// same text.
        /// </summary>
        private static string GetValue(LogEntry entry, string column)
        {
            IFormatProvider f = CultureInfo.InvariantCulture;
            switch (column)
            {
                case "Date":
                case "LocalDate":
                    // 24-hour clock, with no time-zone mark.
                    return entry.Date.ToString("yyyy-MM-dd HH:mm:ss", f);
                case "Lat": return entry.Latitude.ToString(f);
                case "Long": return entry.Longitude.ToString(f);
                case "Alt": return entry.Height.ToString(f);
                case "Speed": return entry.Speed.ToString(f);
                case "Satellites": return entry.Satellites.ToString(f);
                case "CellId": return entry.CellId;
                case "Angle": return entry.Angle.ToString(f);
                case "SignalQuality": return entry.SignalQuality.ToString(f);
                case "OperatorCode": return entry.OpCode;
                case "HDOP": return entry.HDOP.ToString(f);
                case "VDOP": return entry.VDOP.ToString(f);
                case "PDOP": return entry.PDOP.ToString(f);
                case "Battery": return entry.Battery.ToString(f);
                case "USB": return Convert.ToString(entry.USB, f);
                case "Live": return entry.Live.ToString(f);
                case "TimetoFix": return entry.TimetoFix.ToString(f);
                case "ExtraData": return entry.ExtraData;
                default: return string.Empty;
            }
        }

        /// <summary>
        /// Null gives an empty field. A value holding a comma, quote, CR or LF is wrapped in quotes
        /// with inner quotes doubled: a"b,c becomes "a""b,c".
        /// </summary>
        private static string Quote(string value)
        {
            if (value == null) return string.Empty;
            return value.IndexOfAny(new[] { Separator, '"', '\r', '\n' }) < 0 ? value : "\"" + value.Replace("\"", "\"\"") + "\"";
        }
    }
}
