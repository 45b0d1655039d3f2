/*
 * Holds one tracker log record, which is either a GPS fix or one of three IO readings, and
 * EntryType says which. Each constructor sets EntryType along with the fields that apply to that
 * kind, and the other fields keep their defaults. ToString and Clone switch on EntryType to choose
 * the fields they use. Clone has to rebuild through the matching constructor, because the GPS
 * fields are readonly. The ExData dictionary is flattened into the ExtraData string for XML
 * serialization, and it is rebuilt from that string when the string is assigned.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Xml.Serialization;

namespace GH1x00Configurator.Common.TrackLog.Data
{
    public sealed class LogEntry : ICloneable
    {
        #region PROPERTIES

        /// <summary>
        /// Date is the only core field that is not readonly, so TimeKind can reassign it with a new
        /// Kind.
        /// </summary>
        [XmlAnyElement("dateTime")]
        public DateTime Date;
        [XmlElement("latitude")]
        public readonly double Latitude;
        [XmlElement("longitude")]
        public readonly double Longitude;
        [XmlElement("height")]
        public readonly int Height;
        [XmlElement("speed")]
        public readonly int Speed;
        [XmlElement("satellites")]
        public readonly int Satellites;
        [XmlElement("cellid")]
        public readonly string CellId;
        [XmlElement("angle")]
        public readonly int Angle;
        [XmlElement("signalQuality")]
        public readonly int SignalQuality;
        [XmlElement("opCode")]
        public readonly string OpCode;
        private float hdop;
        /// <summary>
        /// Callers can read this but not set it. Only the DOP constructors and SetDOPs assign it,
        /// so it stays 0 for entries built without DOPs.
        /// </summary>
        [XmlElement("hdop")]
        public float HDOP { get { return hdop; } }

        private float vdop;
        [XmlElement("vdop")]
        public float VDOP { get { return vdop; } }

        private float pdop;
        [XmlElement("pdop")]
        public float PDOP { get { return pdop; } }

        private uint battery;
        /// <summary>
        /// Set by the 1-byte IO constructor, by the 15-parameter GPS constructor, or through this
        /// setter.
        /// </summary>
        [XmlElement("battery")]
        public uint Battery { get { return battery; } set { battery = value; } }

        private bool? usb;
        /// <summary>
        /// Only the 1-byte IO constructor or this setter assigns it. Every other entry leaves it
        /// null.
        /// </summary>
        [XmlElement("usb")]
        public bool? USB { get { return usb; } set { usb = value; } }

        private ulong live;
        /// <summary>
        /// Only the 4-byte IO constructor or this setter assigns it.
        /// </summary>
        [XmlElement("live")]
        public ulong Live { get { return live; } set { live = value; } }

        private ulong timetofix;
        /// <summary>
        /// No constructor sets it, so it stays 0 until it is assigned through this property.
        /// </summary>
        [XmlElement("TimetoFix")]
        public ulong TimetoFix { get { return timetofix; } set { timetofix = value; } }

        /// <summary>
        /// Chosen by the constructor and never changed here. It decides which fields ToString and
        /// Clone use.
        /// </summary>
        [XmlElement("entryType")]
        public LogEntryType EntryType;

        
        
        #endregion
        #region CONSTRUCTORS AND METHODS

        /// <summary>
        /// Used by TryParse. Angle, SignalQuality and OpCode stay at their defaults, and Date keeps
        /// whatever Kind it arrived with.
        /// </summary>
        [Obsolete]
        private LogEntry(DateTime date, double latitude, double longitude, int height, int speed, int satellites, string cellId)
        {
            this.Date = date;
            this.Latitude = latitude;
            this.Longitude = longitude;
            this.Height = height;
            this.Speed = speed;
            this.Satellites = satellites;
            this.CellId = cellId;

            EntryType = LogEntryType.LogEntryGPS;
        }

        /// <summary>
        /// SpecifyKind only relabels the value and does not convert it. A 12:00 value passed with
        /// Utc stays 12:00 and is marked as UTC. The DOPs stay 0.
        /// </summary>
        public LogEntry(DateTime dateTime, double latitude, double longitude, int height, int speed, int satellites, string cellId, int angle, int signalQuality, string opCode, DateTimeKind dateTimeKind)
        {
            this.Date = DateTime.SpecifyKind(dateTime, dateTimeKind);
            this.Latitude = latitude;
            this.Longitude = longitude;
            this.Height = height;
            this.Speed = speed;
            this.Satellites = satellites;
            this.CellId = cellId;
            this.Angle = angle;
            this.SignalQuality = signalQuality;
            this.OpCode = opCode;

            EntryType = LogEntryType.LogEntryGPS;
        }


        /// <summary>
        /// Runs the 11-parameter constructor first, so the date kind and EntryType are already set
        /// before the DOPs are stored.
        /// </summary>
        public LogEntry(DateTime dateTime, double latitude, double longitude, int height, int speed, int satellites, string cellId, int angle, int signalQuality, string opCode, float hdop, float vdop, float pdop, DateTimeKind dateTimeKind)
            : this(dateTime, latitude, longitude, height, speed, satellites, cellId, angle, signalQuality, opCode, dateTimeKind)
        {
            this.hdop = hdop;
            this.vdop = vdop;
            this.pdop = pdop;
        }


        /// <summary>
        /// Like the 14-parameter form, but it also stores battery. Note that battery comes before
        /// opCode in the parameter list. The entry is still a GPS entry.
        /// </summary>
        public LogEntry(DateTime dateTime, double latitude, double longitude, int height, int speed, int satellites, string cellId, int angle, int signalQuality, uint battery, string opCode, float hdop, float vdop, float pdop, DateTimeKind dateTimeKind)
            : this(dateTime, latitude, longitude, height, speed, satellites, cellId, angle, signalQuality, opCode, dateTimeKind)
        {
            this.hdop = hdop;
            this.vdop = vdop;
            this.pdop = pdop;
            this.battery = battery;
        }

        /// <summary>
        /// Builds a 1-byte IO entry. Latitude, Longitude and the other GPS fields stay 0 or null.
        /// </summary>
        public LogEntry(DateTime dateTime, uint battery, bool? usb, DateTimeKind dateTimeKind)
        {
            this.Date = DateTime.SpecifyKind(dateTime, dateTimeKind);
            this.battery = battery;
            this.usb = usb;

            EntryType = LogEntryType.LogEntry1ByteIO;
        }

        /// <summary>
        /// Builds a 2-byte IO entry that carries only the DOPs and the date.
        /// </summary>
        public LogEntry(DateTime dateTime, float hdop, float vdop, float pdop, DateTimeKind dateTimeKind)
        {
            this.Date = DateTime.SpecifyKind(dateTime, dateTimeKind);
            this.hdop = hdop;
            this.vdop = vdop;
            this.pdop = pdop;

            EntryType = LogEntryType.LogEntry2ByteIO;
        }

        /// <summary>
        /// Builds a 4-byte IO entry that carries only Live and the date.
        /// </summary>
        public LogEntry(DateTime dateTime, ulong live, DateTimeKind dateTimeKind)
        {
            this.Date = DateTime.SpecifyKind(dateTime, dateTimeKind);
            this.live = live;

            EntryType = LogEntryType.LogEntry4ByteIO;
        }



        /// <summary>
        /// The only way to change the DOPs after construction.
        /// </summary>
        public void SetDOPs(float hdop, float vdop, float pdop)
        {
            this.hdop = hdop;
            this.vdop = vdop;
            this.pdop = pdop;
        }

        #endregion
        #region EXTRA DATA
        
        /// <summary>
        /// Starts empty. The ExData setter can replace it with any instance, including null, and
        /// ExtraData locks on whichever instance is current.
        /// </summary>
        Dictionary<int, object> _exData = new Dictionary<int, object>();

        /// <summary>
        /// Can return NULL
        /// </summary>
        [XmlIgnore]
        public Dictionary<int, object> ExData
        {
            get { return _exData; }
            set { _exData = value;  }
        }

        [XmlElement]
        public string ExtraData
        {
            // Writes each pair as key:value followed by a semicolon. For example, {1→5, 7→20}
            // becomes "1:5;7:20;", and an empty dictionary gives an empty string.
            get
            {
                string ret = string.Empty;
                
                // Locking the dictionary keeps this getter and the setter from running at the same
                // time on the same instance.
                lock (_exData)
                {
                    foreach (KeyValuePair<int, object> kvp in _exData)
                    {
                        // The arguments are key, value, ':' and ';', and the placeholders put them
                        // in the order key, colon, value, semicolon.
                        ret += string.Format("{0}{2}{1}{3}", kvp.Key, kvp.Value, ':', ';');
                    }
                }
                return ret;
            }
            set
            {
                string str = value;

                lock (_exData)
                {
                    // Clearing first means the string replaces the whole content rather than
                    // merging with it.
                    _exData.Clear();
                    // Empty pieces are dropped. For example, "1:5;;7:20;" yields "1:5" and "7:20".
                    string[] eds = str.Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries);
                    foreach (var ex in eds)
                    {
                        string[] keyValArr = ex.Split(':');
                        // A piece without exactly one colon, such as "3" or "3:4:5", is skipped.
                        // Both halves go through Convert.ToInt32, so values come back as boxed
                        // ints, and non-numeric text throws a FormatException.
                        if (keyValArr.Length == 2)
                            _exData.Add(Convert.ToInt32(keyValArr[0]), Convert.ToInt32(keyValArr[1]));
                    }
                }
            }
        }
        #endregion


        /// <summary>
        /// Formats with the invariant culture, so numbers always use a '.' decimal point.
        /// </summary>
        public override string ToString()
        {
            switch (EntryType)
            {
                case LogEntryType.LogEntryGPS:
                // Note that longitude is printed before latitude.
                return string.Format(CultureInfo.InvariantCulture, "GPSElement : {0},{1},{2},{3},{4},{5}", Date.ToString("yyyy-MM-dd HH:mm:ss"), Longitude, Latitude, Height, Speed, Satellites);
                case LogEntryType.LogEntry1ByteIO:
                return string.Format(CultureInfo.InvariantCulture, "IOElement1Byte : {0},{1},{2}", Date.ToString("yyyy-MM-dd HH:mm:ss"), Battery, USB);
                case LogEntryType.LogEntry2ByteIO:
                return string.Format(CultureInfo.InvariantCulture, "IOElement2Byte : {0},{1},{2},{3}", Date.ToString("yyyy-MM-dd HH:mm:ss"), HDOP, VDOP, PDOP);
                case LogEntryType.LogEntry4ByteIO:
                return string.Format(CultureInfo.InvariantCulture, "IOElement4Byte : {0},{1}", Date.ToString("yyyy-MM-dd HH:mm:ss"), Live);
            }

            // Reached only for an EntryType value outside the four handled cases.
            return string.Empty;
        }

        /// <summary>
        /// XORs the date hash with the truncated coordinates and the integer fields. A latitude of
        /// 54.7, for example, contributes 54, so fixes that differ only in the fraction can
        /// collide.
        /// </summary>
        public override int GetHashCode()
        {
            int ret = Date.GetHashCode();
            ret ^= (int)Latitude;
            ret ^= (int)Longitude;
            ret ^= Height;
            ret ^= Speed;
            ret ^= Satellites;
            
            return ret;
        }

        /// <summary>
        /// Reads or changes Date.Kind without shifting the clock value.
        /// </summary>
        [XmlIgnore]
        public DateTimeKind TimeKind
        {
            get { return Date.Kind; }
            set
            {
                // Skips the reassignment when the kind already matches.
                if (TimeKind != value)
                    Date = DateTime.SpecifyKind(Date, value);
            }
        }

        /// <summary>
        /// Expects a line that starts with '$', followed by seven comma-separated fields: date,
        /// time, latitude, longitude, velocity, height and satellites. The last field ends with a
        /// carriage return. No checksum is verified.
        /// </summary>
        [Obsolete]
        public static bool TryParse(string inputStr, out LogEntry logEntry)
        {
            logEntry = null;

            // So far does not handling checksumes!
            if (inputStr.StartsWith("$"))
            {
                // Leave only message content
                inputStr = inputStr.Substring(1);

                // Any count other than seven fields makes the method return false.
                string[] @datas = inputStr.Split(new char[] { ',' });
                if (@datas.Length == 7)
                {
                    string dateStr = @datas[0];
                    string timeStr = @datas[1];
                    string latitudeStr = @datas[2];
                    string longitudeStr = @datas[3];
                    string velocityStr = @datas[4];
                    string heightStr = @datas[5];
                    string satellitesStr = @datas[6];

                    // Remove \r
                    satellitesStr = satellitesStr.Substring(0, satellitesStr.Length - "\r".Length);

                    DateTime dateAndTime = DateTime.MinValue;

                    // Date and time are joined with a space and must match this exact pattern,
                    // which has a two-digit year.
                    string format = "yy.MM.dd HH:mm:ss";
                    string str = dateStr + " " + timeStr;
                    if (!DateTime.TryParseExact(str, format, null, DateTimeStyles.None, out dateAndTime))
                        return false;

                    double latitude = -1.0;
                    try
                    {
                        // AllowDecimalPoint alone allows no sign or surrounding whitespace, so a
                        // negative or padded coordinate throws, and the method returns false. The
                        // en-US culture fixes '.' as the decimal separator.
                        latitude = double.Parse(latitudeStr, NumberStyles.AllowDecimalPoint, new CultureInfo("en-US", false));
                    }
                    catch
                    {
                        return false;
                    }

                    double longitude = -1.0;
                    try
                    {
                        longitude = double.Parse(longitudeStr, NumberStyles.AllowDecimalPoint, new CultureInfo("en-US", false));
                    }
                    catch
                    {
                        return false;
                    }

                    int velocity = -1;
                    // int.TryParse here uses the current culture with integer styles.
                    if (!int.TryParse(velocityStr, out velocity))
                        return false;

                    int height = -1;
                    if (!int.TryParse(heightStr, out height))
                        return false;

                    int satellites = -1;
                    if (!int.TryParse(satellitesStr, out satellites))
                        return false;

                    // Height comes before velocity in the constructor's parameter order.
                    logEntry = new LogEntry(dateAndTime, latitude, longitude, height, velocity, satellites, string.Empty);
                    return true;
                }
                else
                    return false;
            }
            else
                return false;
        }


        /// <summary>
        /// Builds a fresh entry through the constructor for its EntryType. Fields that the chosen
        /// constructor does not take are not carried over.
        /// </summary>
        public object Clone()
        {
            LogEntry cpy = null;

            switch (EntryType)
            {
                case LogEntryType.LogEntryGPS:
                    // A GPS copy keeps the DOPs, but not Battery, USB, Live, TimetoFix or ExData.
                    cpy = new LogEntry(Date, Latitude, Longitude, Height, Speed, Satellites, CellId, Angle, SignalQuality, OpCode, HDOP, VDOP, PDOP, TimeKind);
                    break;
                case LogEntryType.LogEntry1ByteIO:
                    cpy = new LogEntry(Date, Battery, USB, TimeKind);
                    break;
                case LogEntryType.LogEntry2ByteIO:
                    cpy = new LogEntry(Date, HDOP, VDOP, PDOP, TimeKind);
                    break;
                case LogEntryType.LogEntry4ByteIO:
                    cpy = new LogEntry(Date, Live, TimeKind);
                    break;
            }

            // Null when EntryType matches none of the four cases.
            return cpy;
        }
    }
}
