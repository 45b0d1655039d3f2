/*
 * Parses one log record made of a comma-separated header, holding a timestamp and a global mask
 * byte, followed by payload text. The constructor reads the mask and passes the rest of the line,
 * with CR LF pairs removed, to the element class that a set mask flag selects. The LogEntry getter
 * then reads named values from that element and builds the matching entry type, filling in
 * defaults for missing values and attaching extension data for IO records. The timestamp, mask and
 * element are fixed at construction, so every later read sees the same record.
 */
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using System.Globalization;
using Jalterex.Logging;

namespace GH1x00Configurator.GPS.Protocol.TrackLog
{
    public class LogData
    {
        private const int StartYear = 2000;

        /// <summary>
        /// HasData and ToString both read this match and treat null as no data.
        /// </summary>
        private Match _match;
        private DateTime _timeStamp;
        private GlobalMask _globalMask;
        private ILogElement _logElement;
        private ILog _log = LogManager.GetLogger("LogData");

        private int i = 0;

        /// <summary>
        /// Throws if input is shorter than 21 characters, because the header is cut at a fixed
        /// offset, and throws IndexOutOfRangeException if that slice has no comma, because
        /// headerData[1] is required.
        /// </summary>
        public LogData(string input)
        {
            string[] headerData = input.Substring(0, 21).Split(',');
            // The timestamp and the mask below are both parsed with the invariant culture.
            _timeStamp = DateTime.Parse(headerData[0], CultureInfo.InvariantCulture);

            // Set the global mask
            byte gm = byte.Parse(headerData[1], CultureInfo.InvariantCulture);
            _globalMask = new GlobalMask(gm);

            // Get the data after the header part
            string stripedInput = input.Remove(0, 20);  // remove the header (20 chars)
            // A payload made only of CR LF pairs passes this check and reaches the element
            // constructors as an empty string.
            if (!string.IsNullOrEmpty(stripedInput))
            {
                // strip CrLf
                stripedInput = stripedInput.Replace("\r\n", string.Empty);

                // The checks run in order, so when several mask flags are set, the element built
                // for the last one replaces the earlier ones.
                if (_globalMask.GpsElement)
                {
                    _logElement = new GpsElement(stripedInput);
                }

                if (_globalMask.OneByteIOElement)
                {
                    _logElement = new OneByteIOElement(stripedInput);
                }

                if (_globalMask.TwoBytesIOElement)
                {
                    _logElement = new TwoBytesIOElement(stripedInput);
                }

                if (_globalMask.FourBytesIOElement)
                {
                    _logElement = new FourBytesIOElement(stripedInput);
                }
            }
        }

        public DateTime TimeStamp
        {
            get { return _timeStamp; }
        }

        /// <summary>
        /// Returns null when no element was built or the element reports itself invalid; otherwise
        /// the shape of the entry follows the mask flag, and a later flag block overwrites an
        /// earlier one, as in the constructor.
        /// </summary>
        public Common.TrackLog.Data.LogEntry LogEntry
        {
            get
            {
                Common.TrackLog.Data.LogEntry le = null;

                if (_globalMask.GpsElement && _logElement != null)
                {
                    if (_logElement.IsValid)
                    {
                        // Missing coordinates become NaN rather than 0, so an absent fix is not
                        // mistaken for the point 0,0; other missing numbers default to 0 and
                        // missing text to empty.
                        double lat = _logElement["LATITUDE"] == null ? double.NaN : (double)_logElement["LATITUDE"];
                        double lon = _logElement["LONGITUDE"] == null ? double.NaN : (double)_logElement["LONGITUDE"];
                        int alt = _logElement["ALTITUDE"] == null ? 0 : (int)_logElement["ALTITUDE"];
                        int angle = _logElement["ANGLE"] == null ? 0 : (int)_logElement["ANGLE"];
                        int speed = _logElement["SPEED"] == null ? 0 : (int)_logElement["SPEED"];
                        int sat = _logElement["SATELLITES"] == null ? 0 : (int)_logElement["SATELLITES"];
                        string cell = _logElement["CELLID"] == null ? string.Empty : _logElement["CELLID"].ToString();
                        int signal = _logElement["SIGNALQUALITY"] == null ? 0 : (int)_logElement["SIGNALQUALITY"];
                        string opCode = _logElement["OPCODE"] == null ? string.Empty : _logElement["OPCODE"].ToString();

                        // The timestamp is passed on marked as UTC.
                        le = new Common.TrackLog.Data.LogEntry(TimeStamp, lat, lon, alt, speed, sat, cell, angle, signal, opCode, DateTimeKind.Utc);
                    }
                }

                if (_globalMask.OneByteIOElement && _logElement != null)
                {
                    if (_logElement.IsValid)
                    {
                        uint battery = _logElement["BATTERY"] == null ? 0 : (uint)_logElement["BATTERY"];

                        // Stays null when the record has no USB value, so an unknown state is kept
                        // apart from not connected.
                        bool? usbConnected = null;
                        if (_logElement["USB"] != null)
                            usbConnected = (_logElement["USB"] != null) && ((bool)_logElement["USB"]);

                        le = new Common.TrackLog.Data.LogEntry(TimeStamp, battery, usbConnected, DateTimeKind.Utc);
                    }
                }

                if (_globalMask.TwoBytesIOElement && _logElement != null)
                {
                    if (_logElement.IsValid)
                    {
                        // Missing dilution values become NaN rather than 0, so they are not
                        // mistaken for real readings.
                        float hdop = _logElement["HDOP"] == null ? float.NaN : (float)_logElement["HDOP"];
                        float vdop = _logElement["VDOP"] == null ? float.NaN : (float)_logElement["VDOP"];
                        float pdop = _logElement["PDOP"] == null ? float.NaN : (float)_logElement["PDOP"];

                        le = new Common.TrackLog.Data.LogEntry(TimeStamp, hdop, vdop, pdop, DateTimeKind.Utc);
                    }
                }

                if (_globalMask.FourBytesIOElement && _logElement != null)
                {
                    if (_logElement.IsValid)
                    {
                        ulong live = _logElement["LIVE"] == null ? 0 : (ulong)_logElement["LIVE"];
                        le = new Common.TrackLog.Data.LogEntry(TimeStamp, live, DateTimeKind.Utc);
                    }
                }

                // read extension data if there is any
                if (_globalMask.IOElement && le != null)
                {
                    // Runs only after an entry was built; the cast is needed to reach ExData, and
                    // an element not derived from IOElementBase would throw InvalidCastException
                    // here.
                    le.ExData = ((IOElementBase)_logElement).ExData;
                }

                #region Log

                // The IsDebugEnabled guard skips formatting the entry when debug logging is off.
                if (_log.IsDebugEnabled)
                    _log.DebugFormat("logEntry={0}", le != null ? le.ToString() : "(null)");

                #endregion // Log

                return le;
            }
        }

        /// <summary>
        /// Reads the mask directly, so it answers even when no element was built.
        /// </summary>
        public bool IsIOElement
        {
            get { return _globalMask.IOElement; }
        }

        public bool IsGpsElement
        {
            get { return _globalMask.GpsElement; }
        }

        public bool HasData
        {
            // True only when a match exists and it succeeded.
            get { return _match != null && _match.Success; }
        }
        #region Protected methods

        public override string ToString()
        {
            // Returns the matched text, or an empty string when there is no match.
            return _match != null ? _match.Value : string.Empty;
        }
        #endregion Protected methods

        #region Constants

        /// <summary>
        /// Captures year, month, day, hour, minute, second and the mask value after a '#' and one
        /// digit; the unescaped dots match any character, so the date and time separators can be
        /// any character.
        /// </summary>
        private static Regex _LogHeaderRegex = new Regex(
            @"#\d(?<year>\d+).(?<mon>\d+).(?<day>\d+)\s(?<hour>\d+)\:(?<min>\d+).(?<sec>\d+),(?<gm>\d+)"
            , RegexOptions.Compiled | RegexOptions.Singleline);

        #endregion Constants


    }
}
