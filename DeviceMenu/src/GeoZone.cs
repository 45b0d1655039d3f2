/*
 * Holds one geo zone's settings and point list, and converts between them and a pipe-delimited
 * text form. The string constructor matches the whole response with one regex, fills the fields,
 * then pulls coordinate rows from the trailing text into a table built by GetCleerPointsTable.
 * ToString writes the fields back in the same order: times as seconds past _standardTime, weekdays
 * as 1 or 0, then one X|Y|Radius row per table row, each ended by a carriage return. ToString
 * reads _zoneTable.Rows, so a table must come from parsing or the ZoneTable setter before it is
 * called.
 */
using System;
using System.Data;
using System.Globalization;
using System.Text.RegularExpressions;

namespace Device
{
    /// <summary>
    /// Geo Zone class
    /// </summary>
    public class GeoZone
    {
        #region fields

        private string _name;
        private DataTable _zoneTable;

        //optional
        private bool _enable;
        private bool _isCircle;
        private int _crossIn;
        private int _crossOut;
        private string _firstPhone;
        private string _secondPhone;
        /// <summary>
        /// Reference point for the time fields: parsing adds the received seconds to it and
        /// ToString subtracts it again, so "3600" becomes one hour past this value and is written
        /// back as 3600.
        /// </summary>
        private readonly DateTime _standardTime = new DateTime(2009, 1, 1, 0, 0, 0);
        /// <summary>
        /// Parsing assumes exactly seven entries, filled in day1 to day7 order, while ToString
        /// writes as many entries as the array holds.
        /// </summary>
        private bool[] _weekDays = new bool[] { true, true, true, true, true, true, true };
        /// <summary>
        /// Together with _endTime, the default window runs from midnight to 23:59 when no response
        /// is parsed.
        /// </summary>
        private DateTime _startTime = new DateTime(2009, 4, 28, 0, 0, 0);
        private DateTime _endTime = new DateTime(2009, 4, 28, 23, 59, 0);
        /// <summary>
        /// Kept when a parsed response leaves the fence width field empty.
        /// </summary>
        private ushort _fenceWidth = 2;
        #endregion


        #region Constructors
        
        /// <summary>
        /// Default GeoZone constructor
        /// </summary>
        public GeoZone() { }


        /// <summary>
        /// GeoZone constructor
        /// </summary>
        /// <param name="name">Zone name</param>
        /// <param name="enable">Enable</param>
        public GeoZone(string name, bool enable)
        {
            // This constructor and the default one leave _zoneTable null, so ZoneTable must be set
            // before ToString is called.
            _name = name;
            _enable = enable;
        }


        /// <summary>
        /// GeoZone constructor from device response string
        /// </summary>
        /// <param name="zoneStr">Device response</param>
        public GeoZone(string zoneStr)
        {
            // The greedy name group backtracks, so a name may itself contain '|' as long as the
            // remaining seventeen fields still match after it.
            Regex internalZones = new Regex(@"(?<name>.+)\|(?<enable>True|False)\|(?<isCircle>True|False)\|(?<crossIn>\d*)\|(?<crossOut>\d*)\|(?<startTimeSec>\d*)\|" +
                                            @"(?<endTimeSec>\d*)\|(?<firstPhone>\+?\w*)\|(?<secondPhone>\+?\w*)\|(?<fenceWidth>\d*)\|(?<day1>1|0)\|" +
                                            @"(?<day2>1|0)\|(?<day3>1|0)\|(?<day4>1|0)\|(?<day5>1|0)\|(?<day6>1|0)\|(?<day7>1|0)\|(?<table>.*)");
            Match internalMather = internalZones.Match(zoneStr);

            // On a failed match every field keeps its default and _zoneTable stays null.
            if (internalMather.Success)
            {
                _name = internalMather.Groups["name"].Value;
                _enable = Convert.ToBoolean(internalMather.Groups["enable"].Value);
                _isCircle = Convert.ToBoolean(internalMather.Groups["isCircle"].Value);
                // The numeric groups may match empty text, and Convert.ToInt32 throws a
                // FormatException on an empty string; only fenceWidth is guarded against this.
                _crossIn = Convert.ToInt32(internalMather.Groups["crossIn"].Value);
                _crossOut = Convert.ToInt32(internalMather.Groups["crossOut"].Value);
                // Seconds are converted with the current culture, which is harmless here because
                // the group holds digits only.
                _startTime = _standardTime.AddSeconds(Convert.ToDouble(internalMather.Groups["startTimeSec"].Value));
                _endTime = _standardTime.AddSeconds(Convert.ToDouble(internalMather.Groups["endTimeSec"].Value));
                _firstPhone = internalMather.Groups["firstPhone"].Value;
                _secondPhone = internalMather.Groups["secondPhone"].Value;
                if (internalMather.Groups["fenceWidth"].Value != string.Empty)
                    _fenceWidth = Convert.ToUInt16(internalMather.Groups["fenceWidth"].Value, CultureInfo.InvariantCulture);

                for (int i = 0; i < 7; i++)
                {
                    // Each day group is "1" or "0"; int.Parse then Convert.ToBoolean turns "1"
                    // into true and "0" into false.
                    _weekDays[i] = Convert.ToBoolean(int.Parse(internalMather.Groups[string.Format("day{0}", i + 1)].Value));
                }

                string tableStr = internalMather.Groups["table"].Value;
                // Backslashes are stripped so that escaped characters in the point list do not
                // split a number apart before the row regex runs.
                tableStr = tableStr.Replace("\\", string.Empty);


                // Circle rows must carry x|y|radius with a decimal separator in x and y, while
                // polygon rows are x|y pairs with an optional fraction. Either '.' or ',' is
                // matched; a ',' is turned into '.' before the invariant conversion below.
                Regex points = _isCircle
                                   ? new Regex(@"(?<x>-*\d*(\.|,)\d*)\|(?<y>-*\d*(\.|,)\d*)\|(?<radius>\d*(\.|,)?\d*)",
                                               RegexOptions.CultureInvariant)
                                   : new Regex(@"(?<coords>(?<x>-*\d+((\.|,)\d*)?)\|(?<y>-*\d+((\.|,)\d*)?))", RegexOptions.CultureInvariant);

                // Matches scans the whole tail and skips text that fits no row, so separators
                // between rows, such as the carriage returns ToString writes, need no handling of
                // their own.
                MatchCollection tableMatches = points.Matches(tableStr);

                int count = 0;
                // A fresh table from GetCleerPointsTable replaces any previous one, so Num starts
                // again at zero.
                _zoneTable = GetCleerPointsTable();

                foreach (Match tableMatch in tableMatches)
                {
                    DataRow row = _zoneTable.NewRow();
                    // Num is the zero-based position of the row in match order.
                    row["Num"] = count;
                    row["X"] = Convert.ToDouble(tableMatch.Groups["x"].Value.Replace(',', '.'), CultureInfo.InvariantCulture);
                    row["Y"] = Convert.ToDouble(tableMatch.Groups["y"].Value.Replace(',', '.'), CultureInfo.InvariantCulture);
                    // The polygon regex has no radius group, so this lookup yields an empty value
                    // and Radius stays DBNull for polygon rows.
                    if (tableMatch.Groups["radius"].Value != string.Empty)
                        row["Radius"] = Convert.ToDouble(tableMatch.Groups["radius"].Value.Replace(',', '.'), CultureInfo.InvariantCulture);

                    count++;
                    _zoneTable.Rows.Add(row);
                }
            }
        }
        #endregion

        public override string ToString()
        {
            // Fields go out in the same order the constructor's regex reads them; True and False
            // are the bool spellings that regex accepts, and the invariant culture keeps '.' as
            // the decimal mark in the seconds.
            string returnstr = string.Format(CultureInfo.InvariantCulture, "{0}|{1}|{2}|{3}|{4}|{5}|{6}|{7}|{8}|{9}|",
                                             _name,
                                             _enable,
                                             _isCircle,
                                             _crossIn,
                                             _crossOut,
                                             (_startTime- _standardTime).TotalSeconds,
                                             (_endTime - _standardTime).TotalSeconds,
                                             _firstPhone,
                                             _secondPhone,
                                             _fenceWidth);

            for (int i = 0; i < _weekDays.Length; i++)
            {
                // Writes 1 or 0 per day, matching the day groups the constructor parses.
                returnstr += string.Format("{0}|", _weekDays[i] ? 1 : 0);
            }

            for (int i = 0; i < _zoneTable.Rows.Count; i++)
            {
                // A DBNull radius formats as empty, so a polygon row 1.5, 2 becomes "1.5|2|"
                // followed by a carriage return, which the polygon regex reads back as x 1.5 and y
                // 2.
                returnstr += string.Format(CultureInfo.InvariantCulture, "{0}|{1}|{2}\r", _zoneTable.Rows[i]["X"], _zoneTable.Rows[i]["Y"], _zoneTable.Rows[i]["Radius"]);
            }

            return returnstr;
        }


        #region properties
        /// <summary>
        /// Zone fence width
        /// </summary>
        public ushort FenceWidth
        {
            get { return _fenceWidth; }
            set { _fenceWidth = value; }
        }

        /// <summary>
        /// Zone start time
        /// </summary>
        public DateTime StartTime
        {
            get { return _startTime; }
            set { _startTime = value; }
        }

        /// <summary>
        /// Zone end time
        /// </summary>
        public DateTime EndTime
        {
            get { return _endTime; }
            set { _endTime = value; }
        }

        /// <summary>
        /// First phone
        /// </summary>
        public string FirstPhone
        {
            get { return _firstPhone; }
            set { _firstPhone = value; }
        }

        /// <summary>
        /// Second phone
        /// </summary>
        public string SecondPhone
        {
            get { return _secondPhone; }
            set { _secondPhone = value; }
        }

        /// <summary>
        /// Zone week days
        /// </summary>
        public bool[] WeekDays
        {
            // The getter hands out the array itself, so changing its elements changes this zone
            // directly.
            get { return _weekDays; }
            set { _weekDays = value; }
        }

        /// <summary>
        /// Zone cross in property
        /// </summary>
        public int CrossIn
        {
            get
            {
                return _crossIn;
            }
            set
            {
                _crossIn = value;
            }
        }

        /// <summary>
        /// Zone cross out property
        /// </summary>
        public int CrossOut
        {
            get
            {
                return _crossOut;
            }
            set
            {
                _crossOut = value;
            }
        }

        /// <summary>
        /// Zone table
        /// </summary>
        public DataTable ZoneTable
        {
            get { return _zoneTable; }
            set { _zoneTable = value;
                // A table that has any positive radius makes the zone a circle, and one without
                // makes it a polygon. The table must have a Radius column.
                _isCircle = _zoneTable.Select("Radius>0.0").Length > 0;
            }
        }

        /// <summary>
        /// Zone name
        /// </summary>
        public string ZoneName
        {
            get
            {
                return _name;
            }
            set
            {
                _name = value;
            }
        }
        /// <summary>
        /// Zone enable property
        /// </summary>
        public bool ZoneEnable
        {
            get { return _enable; }
            set { _enable = value; }
        }

        /// <summary>
        /// Zone is circle ("Radius" column >0 and filled)
        /// </summary>
        public bool IsCircle
        {
            // Read-only; it is set only by the string constructor or the ZoneTable setter.
            get
            {
                return _isCircle;
            }
        }
        #endregion

        /// <summary>
        /// Cleer points table for new zone
        /// </summary>
        /// <returns>DataTable object</returns>
        public static DataTable GetCleerPointsTable()
        {
            // Num is int and X, Y and Radius are double, each allowing DBNull by default, which
            // lets polygon rows leave Radius empty.
            DataTable source = new DataTable("ZoneTable")
                                   {
                                       Columns =
                                           {
                                               {"Num", typeof(int)},
                                               {"X", typeof(double)},
                                               {"Y", typeof(double)},
                                               {"Radius", typeof(double)}
                                           }
                                   };
            // Copy returns a new table with the same name and columns and no rows, so each call
            // gives its caller a separate empty table.
            return source.Copy();
        }
    }
}
