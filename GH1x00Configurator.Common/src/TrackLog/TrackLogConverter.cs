/*
 * Converts GPS track-log data between three forms: LogEntry objects, rows of a DataTable from the
 * log storage, and map Pushpins with a multi-line details text and a symbol chosen by speed.
 * DataRowToLogEntry turns DBNull columns into sentinels (NaN, -9999, 0, empty string), and
 * LogEntryToDataRow turns most of those same sentinels back into DBNull, so the two must keep
 * their sentinel choices in step. DataRowToPushpin reads a row straight into a pushpin and uses
 * its own defaults: 0 for integers and NaN for DOP values. All row values are parsed with the
 * invariant culture, while pushpin text is formatted with the current culture. ConvertLogDate
 * separately parses fixed-width date and time strings.
 */
using System;
using System.Data;
using System.Globalization;
using System.Reflection;
using System.Windows.Forms;
using GH1x00Configurator.Common.Mapping;
using GH1x00Configurator.Common.Properties;
using GH1x00Configurator.Common.TrackLog.Data;
using GH1x00Configurator.DataStorage;
using Jalterex.Gps;
using Jalterex.Logging;
using Symbol = Jalterex.Mapping.Symbol;

namespace GH1x00Configurator.Common.TrackLog
{
    /// <summary>
    /// Provides methods to convert between log related data structures.
    /// </summary>
    public static class TrackLogConverter
    {
        /// <summary>
        /// Written to only by ConvertLogDate, before it rethrows a format error.
        /// </summary>
        private static readonly ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
        /// <summary>
        /// Speed thresholds shared by PushpinFromLogEntry and SpeedSymbol: a speed of 5 or less
        /// gives a green dot, 6 to 150 a blue dot, and above 150 a purple dot.
        /// </summary>
        private const int SPEEDCAT_STOPPED = 5;
        private const int SPEEDCAT_UNKNOWN = 150;
        const char KEY_VALUE_DELIMITER = ':';
        const char PAIR_DELIMITER = ';';

        static int pushpinId = 0;

        /// <summary>
        /// Maps each entry by index through PushpinFromLogEntry, so pushpins keep the log order;
        /// the result is pre-sized to Count, and an empty log gives an empty collection.
        /// </summary>
        public static PushpinCollection PushpinCollectionFromTrackLogCollection(ITrackLogCollection trackLogCollection)
        {
            PushpinCollection pushpinCollection = new PushpinCollection(trackLogCollection.Count);

            Jalterex.Mapping.Pushpin pushpin;
            GH1x00Configurator.Common.TrackLog.Data.LogEntry logEntry;
            for (int i = 0; i < trackLogCollection.Count; i++)
            {
                logEntry = trackLogCollection[i];
                pushpin = PushpinFromLogEntry(logEntry);
                pushpinCollection.Add(pushpin);
            }
            
            return pushpinCollection;
        }

        /// <summary>
        /// Builds one pushpin at the entry's coordinates, with its date in the current culture as
        /// title, a details text listing every reading, and a symbol from the speed thresholds.
        /// </summary>
        public static Jalterex.Mapping.Pushpin PushpinFromLogEntry(GH1x00Configurator.Common.TrackLog.Data.LogEntry logEntry)
        {
            Jalterex.Mapping.Pushpin pushpin;

            IGpsLocation gpsLocation = new GpsLocation(logEntry.Latitude, logEntry.Longitude);
            pushpin = new Jalterex.Mapping.Pushpin(gpsLocation, logEntry.Date.ToString(CultureInfo.CurrentCulture), String.Empty, Symbol.GreenDot);
            // int.MaxValue marks a cell id that is not a decimal integer; TryParse sets the out
            // value to 0 on failure, so the reassignment below is what keeps the marker. For
            // example "12345" is shown as hex "3039", while "abc" is shown unchanged.
            int cellId = int.MaxValue;
            if (!int.TryParse(logEntry.CellId, NumberStyles.Integer, NumberFormatInfo.InvariantInfo, out cellId))
                cellId = int.MaxValue;

            pushpin.Details = String.Format(CultureInfo.CurrentCulture, "{0}\n{1}\n{2}",
                                            String.Format(CultureInfo.CurrentCulture,
                                                          Resources.MapPushpinDetailsSpeedFormat, logEntry.Speed),
                                            String.Format(CultureInfo.CurrentCulture,
                                                          Resources.MapPushpinDetailsSatellitesFormat,
                                                          logEntry.Satellites),
                                            String.Format(CultureInfo.CurrentCulture,
                                                          Resources.MapPushpinDetailsCellFormat, logEntry.CellId));

            // Argument {0} is the newline, so the format places the eleven readings on separate
            // lines; this assignment replaces the Details set just above.
            pushpin.Details = String.Format(CultureInfo.CurrentCulture,
                                            "{1}{0}{2}{0}{3}{0}{4}{0}{5}{0}{6}{0}{7}{0}{8}{0}{9}{0}{10}{0}{11}", System.Environment.NewLine,
                                            String.Format(CultureInfo.CurrentCulture, Resources.Latitude + ": {0}", logEntry.Latitude),
                                            String.Format(CultureInfo.CurrentCulture, Resources.Longitude + ": {0}", logEntry.Longitude),
                                            String.Format(CultureInfo.CurrentCulture, Resources.Height +": {0}", logEntry.Height),
                                            String.Format(CultureInfo.CurrentCulture, "HDOP: {0}", logEntry.HDOP),
                                            String.Format(CultureInfo.CurrentCulture, "VDOP: {0}", logEntry.VDOP),
                                            String.Format(CultureInfo.CurrentCulture, "PDOP: {0}", logEntry.PDOP),
                                            String.Format(CultureInfo.CurrentCulture,
                                                          Resources.MapPushpinDetailsAngleFormat, logEntry.Angle),
                                            String.Format(CultureInfo.CurrentCulture,
                                                          Resources.MapPushpinDetailsSignalQualityFormat,
                                                          logEntry.SignalQuality),
                                            String.Format(CultureInfo.CurrentCulture,
                                                          Resources.MapPushpinDetailsSpeedFormat, logEntry.Speed),
                                            String.Format(CultureInfo.CurrentCulture,
                                                          Resources.MapPushpinDetailsSatellitesFormat,
                                                          logEntry.Satellites),
                                            String.Format(CultureInfo.CurrentCulture,
                                                          Resources.MapPushpinDetailsCellFormat,
                                                          cellId == int.MaxValue? logEntry.CellId:string.Format(CultureInfo.InvariantCulture,"{0:X}", cellId)));
            
            // Same rule as SpeedSymbol; change both together if the thresholds change. A speed of
            // 5 stays green, 6 turns blue, 151 turns purple.
            pushpin.Symbol = logEntry.Speed > SPEEDCAT_STOPPED ?
                                                (logEntry.Speed > SPEEDCAT_UNKNOWN ? Symbol.PurpleDot : Symbol.BlueDot)
                                              : Symbol.GreenDot;
            return pushpin;
        }
       
        /// <summary>
        /// Reads the named columns of a log row into a LogEntry; the row must contain every column
        /// read here or the indexer throws.
        /// </summary>
        public static GH1x00Configurator.Common.TrackLog.Data.LogEntry DataRowToLogEntry(DataRow row)
        {
            // The date column must hold a value: converting DBNull to DateTime throws
            // InvalidCastException rather than yielding a sentinel.
            DateTime date = Convert.ToDateTime(row["Date"], DateTimeFormatInfo.InvariantInfo);

            double lat = (row["Lat"] == DBNull.Value ? Double.NaN : Convert.ToDouble(row["Lat"], NumberFormatInfo.InvariantInfo));
            double lon = (row["Long"] == DBNull.Value ? Double.NaN : Convert.ToDouble(row["Long"], NumberFormatInfo.InvariantInfo));
            // -9999 is the missing-value sentinel that LogEntryToDataRow checks when it writes
            // these integer columns back.
            int alt = (row["Alt"] == DBNull.Value ? -9999 : Convert.ToInt32(row["Alt"], NumberFormatInfo.InvariantInfo));
            int speed = (row["Speed"] == DBNull.Value ? -9999 : Convert.ToInt32(row["Speed"], NumberFormatInfo.InvariantInfo));
            int satellites = (row["Satellites"] == DBNull.Value ? -9999 : Convert.ToInt32(row["Satellites"], NumberFormatInfo.InvariantInfo));
            // Convert.ToString yields an empty string for DBNull, which LogEntryToDataRow stores
            // back as DBNull.
            string cellId = Convert.ToString(row["CellId"], CultureInfo.InvariantCulture);
            int angle = (row["Angle"] == DBNull.Value ? -9999 : Convert.ToInt32(row["Angle"], NumberFormatInfo.InvariantInfo));
            int signalQuality = (row["SignalQuality"] == DBNull.Value ? -9999 : Convert.ToInt32(row["SignalQuality"], NumberFormatInfo.InvariantInfo));
            // A missing battery value becomes 9999, whereas LogEntryToDataRow treats only 0 as
            // absent for this column.
            uint batteryUsage = (row["Battery"] == DBNull.Value ? 9999 : Convert.ToUInt32(row["Battery"], NumberFormatInfo.InvariantInfo));
            string opCode = Convert.ToString(row["OperatorCode"], CultureInfo.InvariantCulture);

            // Missing DOP values become 0, the value LogEntryToDataRow treats as absent;
            // DataRowToPushpin uses NaN instead.
            float DOP = (row["HDOP"] == DBNull.Value ? 0 : (float)Convert.ToDouble(row["HDOP"], NumberFormatInfo.InvariantInfo));
            float PDOP = (row["PDOP"] == DBNull.Value ? 0 : (float)Convert.ToDouble(row["PDOP"], NumberFormatInfo.InvariantInfo));
            float VDOP = (row["VDOP"] == DBNull.Value ? 0 : (float)Convert.ToDouble(row["VDOP"], NumberFormatInfo.InvariantInfo));
            string extraData = (row["ExtraData"] == DBNull.Value ? string.Empty : row["ExtraData"].ToString());

            // The entry is built as UTC, and ExtraData is set by the initializer after
            // construction.
            return new GH1x00Configurator.Common.TrackLog.Data.LogEntry(date, lat, lon, alt, speed, satellites, cellId, angle, signalQuality, batteryUsage, opCode, DOP, VDOP, PDOP, DateTimeKind.Utc)
                       { ExtraData = extraData };

        }
        /// <summary>
        /// Uses the standard "Date" column; the overload below serves tables whose date column has
        /// another name.
        /// </summary>
        public static Jalterex.Mapping.Pushpin DataRowToPushpin(DataRow row)
        {
            return DataRowToPushpin(row, "Date");
        }

        /// <summary>
        /// Unlike DataRowToLogEntry, missing integer readings default to 0 here, so a row without a
        /// speed gets a green dot, and missing DOP values become NaN.
        /// </summary>
        public static Jalterex.Mapping.Pushpin DataRowToPushpin(DataRow row, string dateColumnName)
        {
            DateTime date = Convert.ToDateTime(row[dateColumnName], System.Globalization.DateTimeFormatInfo.InvariantInfo);
            double lat = (row["Lat"] == DBNull.Value ? Double.NaN : Convert.ToDouble(row["Lat"], NumberFormatInfo.InvariantInfo));
            double lon = (row["Long"] == DBNull.Value ? Double.NaN : Convert.ToDouble(row["Long"], NumberFormatInfo.InvariantInfo));
            int alt = (row["Alt"] == DBNull.Value ? (int)0 : Convert.ToInt32(row["Alt"], NumberFormatInfo.InvariantInfo));
            int speed = (row["Speed"] == DBNull.Value ? (int)0 : Convert.ToInt32(row["Speed"], NumberFormatInfo.InvariantInfo));
            int satellites = (row["Satellites"] == DBNull.Value ? (int)0 : Convert.ToInt32(row["Satellites"], NumberFormatInfo.InvariantInfo));
            string cellId = Convert.ToString(row["CellId"], CultureInfo.InvariantCulture);
            // Same cell-id parsing as PushpinFromLogEntry: a decimal id is shown in hex, anything
            // else as stored.
            int cellIdValue = int.MaxValue;
            if (!int.TryParse(cellId, NumberStyles.Integer, NumberFormatInfo.InvariantInfo, out cellIdValue))
                cellIdValue = int.MaxValue;
            int angle = (row["Angle"] == DBNull.Value ? (int)0 : Convert.ToInt32(row["Angle"], NumberFormatInfo.InvariantInfo));
            int signalQuality = (row["SignalQuality"] == DBNull.Value ? (int)0 : Convert.ToInt32(row["SignalQuality"], NumberFormatInfo.InvariantInfo));
            string opCode = Convert.ToString(row["OperatorCode"], CultureInfo.InvariantCulture);
            float HDOP = (row["HDOP"] == DBNull.Value
                              ? float.NaN
                              : (float)Convert.ToDouble(row["HDOP"], NumberFormatInfo.InvariantInfo));
            float PDOP = (row["PDOP"] == DBNull.Value
                              ? float.NaN
                              : (float)Convert.ToDouble(row["PDOP"], NumberFormatInfo.InvariantInfo));
            float VDOP = (row["VDOP"] == DBNull.Value
                              ? float.NaN
                              : (float)Convert.ToDouble(row["VDOP"], NumberFormatInfo.InvariantInfo));

            GH1x00Configurator.Common.TrackLog.Data.LogEntry entry =
                new GH1x00Configurator.Common.TrackLog.Data.LogEntry(date, lat, lon, alt, speed, satellites, cellId,
                                                                     angle, signalQuality, opCode, HDOP,
                                                                     VDOP, PDOP, DateTimeKind.Utc);

            // Created with the literal title "Title" and a purple dot; the symbol is replaced by
            // SpeedSymbol below.
            Jalterex.Mapping.Pushpin pp = new Jalterex.Mapping.Pushpin(
                new Jalterex.Gps.GpsLocation(lat, lon), "Title", String.Empty, Symbol.PurpleDot);

            // Lines are joined with "\n" here rather than Environment.NewLine, and the eleven
            // readings use {0} to {10}; a NaN DOP is printed with the current culture's NaN
            // symbol.
            pp.Details = String.Format(CultureInfo.CurrentCulture, 
                                       "{0}\n{1}\n{2}\n{3}\n{4}\n{5}\n{6}\n{7}\n{8}\n{9}\n{10}",
                                       String.Format(CultureInfo.CurrentCulture, Resources.Latitude + ": {0}", lat),
                                       String.Format(CultureInfo.CurrentCulture, Resources.Longitude + ": {0}", lon),
                                       String.Format(CultureInfo.CurrentCulture, Resources.Height + ": {0}", alt),
                                       String.Format(CultureInfo.CurrentCulture, "HDOP: {0}", HDOP),
                                       String.Format(CultureInfo.CurrentCulture, "VDOP: {0}", VDOP),
                                       String.Format(CultureInfo.CurrentCulture, "PDOP: {0}", PDOP),
                                       String.Format(CultureInfo.CurrentCulture,
                                                     Resources.MapPushpinDetailsAngleFormat, angle),
                                       String.Format(CultureInfo.CurrentCulture,
                                                     Resources.MapPushpinDetailsSignalQualityFormat, signalQuality),
                                       String.Format(CultureInfo.CurrentCulture,
                                                     Resources.MapPushpinDetailsSpeedFormat, speed),
                                       String.Format(CultureInfo.CurrentCulture,
                                                     Resources.MapPushpinDetailsSatellitesFormat, satellites),
                                       String.Format(CultureInfo.CurrentCulture,
                                                     Resources.MapPushpinDetailsCellFormat, cellIdValue == int.MaxValue? cellId:string.Format(CultureInfo.InvariantCulture, "{0:X}", cellIdValue)));
            
            pp.Location.Lat = lat;
            pp.Location.Long = lon;

            pp.Symbol = SpeedSymbol(speed);

            return pp;
        }

        /// <summary>
        /// Creates a detached row with the table's schema and fills it from the entry; the row is
        /// not added to the table, so the caller must add it. Each column named below must exist in
        /// the table or the indexer throws.
        /// </summary>
        public static DataRow LogEntryToDataRow(DataTable dataTable, GH1x00Configurator.Common.TrackLog.Data.LogEntry logEntry)
        {
            if (dataTable == null) throw new ArgumentNullException("dataTable");
            if (logEntry == null) throw new ArgumentNullException("logEntry");

            DataRow dataRow = dataTable.NewRow();

            // The entry type is stored as a byte, so its numeric value must fit in 0 to 255.
            dataRow["Type"] = (byte)logEntry.EntryType;
            dataRow["Date"] = logEntry.Date;
            // A NaN coordinate is stored as missing, whatever the current culture.
            dataRow["Lat"] = double.IsNaN(logEntry.Latitude) ? DBNull.Value : (object)logEntry.Latitude;
            dataRow["Long"] = double.IsNaN(logEntry.Longitude) ? (DBNull.Value) : (object)logEntry.Longitude;
            // -9999 is written as DBNull, matching the sentinel DataRowToLogEntry produces for a
            // missing value.
            dataRow["Alt"] = logEntry.Height == -9999 ? DBNull.Value : (object)logEntry.Height;
            dataRow["Speed"] = logEntry.Speed == -9999 ? DBNull.Value : (object)logEntry.Speed;
            dataRow["Satellites"] = logEntry.Satellites == -9999 ? DBNull.Value : (object)logEntry.Satellites;
            // Both an empty id and the text "-9999" count as missing, matching the integer
            // sentinel in string form.
            dataRow["CellId"] = string.IsNullOrEmpty(logEntry.CellId) || logEntry.CellId == "-9999" ? DBNull.Value : (object)logEntry.CellId;
            dataRow["Angle"] = logEntry.Angle == -9999 ? DBNull.Value : (object)logEntry.Angle;
            dataRow["SignalQuality"] = logEntry.SignalQuality == -9999 ? DBNull.Value : (object)logEntry.SignalQuality;
            dataRow["OperatorCode"] = string.IsNullOrEmpty(logEntry.OpCode) || logEntry.OpCode == "-9999" ? DBNull.Value
                                          : (object)logEntry.OpCode;

            // Only an exact 0 counts as absent, so a real zero reading is also stored as DBNull
            // and a NaN value is stored as NaN.
            dataRow["HDOP"] = logEntry.HDOP == 0 ? DBNull.Value : (object)logEntry.HDOP;
            dataRow["VDOP"] = logEntry.VDOP == 0 ? DBNull.Value : (object)logEntry.VDOP;
            dataRow["PDOP"] = logEntry.PDOP == 0 ? DBNull.Value : (object)logEntry.PDOP;
            dataRow["Battery"] = logEntry.Battery == 0 ? DBNull.Value : (object)logEntry.Battery;
            // A null USB value is stored as DBNull, otherwise the boxed value.
            dataRow["USB"] = !logEntry.USB.HasValue ? DBNull.Value : (object)logEntry.USB;
            dataRow["Live"] = logEntry.Live == 0 ? DBNull.Value : (object)logEntry.Live;
            dataRow["TimetoFix"] = logEntry.TimetoFix == 0 ? DBNull.Value : (object)logEntry.TimetoFix;
            // ExtraData is written as is, with no sentinel check.
            dataRow["ExtraData"] = logEntry.ExtraData;

            return dataRow;
        }

        /// <summary>
        /// Supplies the table shape that LogEntryToDataRow fills, taken from the log storage's
        /// NewDataTable.
        /// </summary>
        public static DataTable GetDataTable()
        {
            DataTable storage = StorageAccess.GetLogStorage().NewDataTable;
            return storage;
        }

        /// <summary>
        /// Parses fixed-width fields: date as YYYYMMDD and time as HHMMSS, reading the digits by
        /// position and ignoring any trailing characters; the result has DateTimeKind.Unspecified.
        /// </summary>
        public static DateTime ConvertLogDate(string date, string time)
        {
            // MinValue is never returned on failure, because the only caught exception is
            // rethrown.
            DateTime retDate = DateTime.MinValue;
            try
            {
                int year = Convert.ToInt16(date.Substring(0, 4), CultureInfo.InvariantCulture.NumberFormat); // YYYY
                int month = Convert.ToInt16(date.Substring(4, 2), CultureInfo.InvariantCulture.NumberFormat); // MM
                int day = Convert.ToInt16(date.Substring(6, 2), CultureInfo.InvariantCulture.NumberFormat); // DD
                int hour = Convert.ToInt16(time.Substring(0, 2), CultureInfo.InvariantCulture.NumberFormat); // HH
                int minute = Convert.ToInt16(time.Substring(2, 2), CultureInfo.InvariantCulture.NumberFormat); // MM
                int second = Convert.ToInt16(time.Substring(4, 2), CultureInfo.InvariantCulture.NumberFormat); // SS

                retDate = new DateTime(year, month, day, hour, minute, second);
            }
            catch (FormatException ex)
            {
                log.Error(Resources.TrackLogConverterInvalidLogDate, ex);
                throw new ApplicationException(Resources.TrackLogConverterInvalidLogDate, ex);
            }

            return retDate;
        }

        /// <summary>
        /// Maps a speed to a dot colour using the class thresholds: for example 0 gives green, 60
        /// gives blue and 200 gives purple.
        /// </summary>
        public static Symbol SpeedSymbol(int speed)
        {
            return (speed > SPEEDCAT_STOPPED  ?
                       (speed > SPEEDCAT_UNKNOWN ? Symbol.PurpleDot : Symbol.BlueDot)
                       : Symbol.GreenDot);
        }
    }
}
