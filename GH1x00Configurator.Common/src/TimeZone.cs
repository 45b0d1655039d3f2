/*
 * Supplies time-zone choices in two forms. The first is a fixed table of 25 whole-hour zones from
 * -12 to +12, held in memory and handed out as fresh read-only copies or fresh DataTables on each
 * request. The second is a set of Windows registry-backed tables built from the subkeys under the
 * local machine Time Zones key. The all-zones table takes each offset by parsing the Display text.
 * The unique table takes it from the binary TZI Bias and folds zones that share an offset into one
 * row. Both registry tables are built on first read and cached in static fields. Binding sources
 * wrap them sorted by ascending offset.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data;
using System.Globalization;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using Microsoft.Win32;
using Jalterex.Logging;

namespace GH1x00Configurator.Common
{
    public class TimeZoneEntry
    {
        /// <summary>
        /// Stored as a float but always assigned from the int constructor argument, so its
        /// fractional part is zero for every entry built here.
        /// </summary>
        private float _UTCOffset;
        private string _timeZoneName;

        public TimeZoneEntry(string timeZoneName, int UTCOffset)
        {
            _timeZoneName = timeZoneName;
            _UTCOffset = UTCOffset;
        }
        

        /// <summary>
        /// Display name of the zone.
        /// </summary>
        public string TimeZoneName
        {
            get
            {
                // Splits the offset into whole hours and a remainder. For entries built by this
                // constructor the remainder is zero, so the minutes part always formats as 00.
                int iOffset = (int)Math.Truncate(_UTCOffset);
                int iOffsetMinutes = Math.Abs((int)((_UTCOffset - iOffset) * 10));

                string strOffset = "";

                // A zero offset matches neither branch and leaves strOffset empty. For example, 0
                // gives "(GMT) Greenwich Mean Time: Dublin, ...", while -8 gives "(GMT-08:00)
                // Pacific Time ...".
                if (iOffset < 0)
                {
                    // The hours are negated before formatting so the "00" pattern prints digits
                    // only, and the explicit "-" is the single sign in the text.
                    strOffset = "-" + (-iOffset).ToString("00") + ":" + iOffsetMinutes.ToString("00");
                }
                else if (iOffset > 0)
                {
                    strOffset = "+" + iOffset.ToString("00") + ":" + iOffsetMinutes.ToString("00");
                }

                // Uses invariant number formatting so the label text does not vary with the user's
                // culture.
                string timeZoneName = string.Format(CultureInfo.InvariantCulture.NumberFormat, "(GMT{0}) {1}", strOffset, _timeZoneName);
                return timeZoneName;
            }
        }

        /// <summary>
        /// UTC offset of the zone.
        /// </summary>
        public float UTCOffset
        {
            get
            {
                return _UTCOffset;
            }
        }

    }
    public static class TimeZone
    {

        /// <summary>
        /// Filled once by the static constructor. Readers get copies, so the shared list is not
        /// exposed for modification.
        /// </summary>
        private static List<TimeZoneEntry> list;

        /// <summary>
        /// Logger object.
        /// </summary>
        private static readonly ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// Caches for the registry-built table and its binding source. Each stays null until its
        /// property is first read, then keeps the same instance for the process lifetime.
        /// </summary>
        private static DataTable allTimeZonesDataTable = null;
        private static BindingSource allTimeZonesBindingSource = null;

        /// <summary>
        /// Finds "(GMT" or "(UTC", an optional sign and an optional hh:mm, then ") ". For example,
        /// "(UTC+05:30) Chennai" yields sign "+" and timespan "05:30". "(UTC) Coordinated Universal
        /// Time" yields both groups empty. Match is not anchored, so the prefix may appear anywhere
        /// in the text.
        /// </summary>
        private static Regex timeZoneRegex = new Regex(@"\((?:GMT|UTC)(?<sign>[+-])?(?<timespan>\d{2}:\d{2})?\) w*",
                                                       RegexOptions.Compiled | RegexOptions.CultureInvariant);

        /// <summary>
        /// Cache for the offset-keyed table. It is built once, and later reads reuse it even when
        /// the binding source is recreated.
        /// </summary>
        private static DataTable uniqueTimeZonesDataTable = null;

        /// <summary>
        /// Splits a display name into the parenthesized part and the rest. The first .* is greedy,
        /// so zoneName runs up to the last ") " in the text. For example, "(UTC+01:00) Amsterdam,
        /// Berlin" gives zoneName "UTC+01:00" and cities "Amsterdam, Berlin".
        /// </summary>
        private static Regex uniqueZoneRegex = new Regex(@"\((?<zoneName>.*)\) (?<cities>.*)",
                                                         RegexOptions.Compiled | RegexOptions.CultureInvariant);

        /// <summary>
        /// Adds the zones in ascending order of offset, from -12 to +12. TimeZoneList and
        /// TimeZoneDataTable present rows in this same order.
        /// </summary>
        static TimeZone()
        {
            list = new List<TimeZoneEntry>();
            list.Add(new TimeZoneEntry("International Date Line West", -12));
            list.Add(new TimeZoneEntry("Midway Island, Samoa", -11));
            list.Add(new TimeZoneEntry("Hawaii", -10));
            list.Add(new TimeZoneEntry("Alaska", -9));
            list.Add(new TimeZoneEntry(
                "Pacific Time (US & Canada), Tijuana, Baja California", -8));
            list.Add(new TimeZoneEntry(
                "Arizona, Chihuahua, La Paz, Mazatlan, Mountain Time (US & Canada)", -7));
            list.Add(new TimeZoneEntry(
                "Central America, Central Time (US & Canada), Guadalajara, Mexico City, Monterrey, Saskatchewan", -6));
            list.Add(new TimeZoneEntry(
                "Bogota, Lima, Quito, Rio Branco, Eastern Time (US & Canada), Indiana (East)", -5));
            list.Add(new TimeZoneEntry(
                "Atlantic Time (Canada), Caracas, La Paz, Manaus, Santiago", -4));
            list.Add(new TimeZoneEntry(
                "Brasilia, Buenos Aires, Georgetown, Greenland, Montevideo", -3));
            list.Add(new TimeZoneEntry("Mid-Atlantic", -2));
            list.Add(new TimeZoneEntry("Azores, Cape Verde Is, Casablanca, Monrovia, Reykjavik", -1));
            list.Add(new TimeZoneEntry("Greenwich Mean Time: Dublin, Edinburg, Lisbon, London", 0));
            list.Add(new TimeZoneEntry(
                "Amsterdam, Berlin, Bern, Rome, Stockholm, Viena, Belgrade, Budapest, Prague, Brussels, Copenhagen, Madrid, Paris, Zagreb", 1));
            list.Add(new TimeZoneEntry(
                "Amman, Athens, Bucharest, Istanbul, Beirut, Cairo, Harare, Pretoria, Helsinki, Kyiv, Riga, Sofia, Tallinn, Vilnius", 2));
            list.Add(new TimeZoneEntry(
                "Baghdad, Kuwait, Riyadh, Moscow, St. Petersburg, Volgograd, Nairobi, Tbilisi, Tehran", 3));
            list.Add(new TimeZoneEntry("Abu Dhabi, Muscat, Baku, Yerevan, Kabul", 4));
            list.Add(new TimeZoneEntry("Ekaterinburg, Islamabad, Karachi, Tachkent", 5));
            list.Add(new TimeZoneEntry("Almaty, Novosibirsk, Astana, Dhaka", 6));
            list.Add(new TimeZoneEntry("Bangkok, Hanoi, Jakarta, Krasnoyarsk", 7));
            list.Add(new TimeZoneEntry(
                "Beijing, Chongqing, Hong Kong, Urumqi, Irkutsk, Ulaan Bataar, Kuala Lumpur, Singapore, Perth, Taipei", 8));
            list.Add(new TimeZoneEntry("Yakutsk, Osaka, Sapporo, Tokyo, Seoul", 9));
            list.Add(new TimeZoneEntry(
                "Brisbane, Canberra, Melbourne, Sydney, Guam, Port Moresby, Hobart, Vladivostok", 10));
            list.Add(new TimeZoneEntry("Magadan, Salomon Is., New Caledonia", 11));
            list.Add(new TimeZoneEntry(
                "Auckland, Wellington, Fiji, Kamchatka, Marshall Is., Nuku'alofa", 12));
        }



        public static ReadOnlyCollection<TimeZoneEntry> TimeZoneList
        {
            get
            {
                // Copies into a new array before wrapping it, so each caller gets its own snapshot
                // and cannot alter the shared list.
                TimeZoneEntry[] tmpTimeZones = new TimeZoneEntry[list.Count];
                list.CopyTo(tmpTimeZones);

                ReadOnlyCollection<TimeZoneEntry> readOnlyCollection = new ReadOnlyCollection<TimeZoneEntry>(tmpTimeZones);
                return readOnlyCollection;
            }
        }

        public static DataTable TimeZoneDataTable
        {
            get
            {
                // Builds a brand-new table on every read. Edits made to a returned table do not
                // reach later callers.
                DataTable dataTable = new DataTable("TimeZone");
                dataTable.Locale = CultureInfo.CurrentCulture;

                dataTable.Columns.Add("UTCOffset", typeof(float));
                dataTable.Columns.Add("TimeZoneName", typeof(string));

                // Adds one row per entry in list order. TimeZoneName stores the formatted label
                // with its GMT prefix, not the bare name.
                foreach (TimeZoneEntry tze in TimeZoneList)
                {
                    DataRow drTimeZone = dataTable.NewRow();
                    drTimeZone["UTCOffset"] = tze.UTCOffset;
                    drTimeZone["TimeZoneName"] = tze.TimeZoneName;
                    dataTable.Rows.Add(drTimeZone);
                }

                return dataTable;
            }
        } // public static DataTable TimeZoneDataTable


        /// <summary>
        /// Returns a DataTable with all time zones.
        /// </summary>
        public static DataTable AllTimeZonesDataTable
        {
            get
            {
                // Built only on the first read. Registry changes after that point are not
                // reflected in later reads.
                if (null == allTimeZonesDataTable)
                {
                    allTimeZonesDataTable = new DataTable("TimeZones");
                    allTimeZonesDataTable.Columns.Add("UTCOffset", typeof(double));
                    allTimeZonesDataTable.Columns.Add("TimeZoneName", typeof(string));

                    // registry path for local machine time zones
                    const string TIME_ZONE_LM_KEY = @"SOFTWARE\Microsoft\Windows NT\CurrentVersion\Time Zones";

                    using (RegistryKey tzKey = Registry.LocalMachine.OpenSubKey(TIME_ZONE_LM_KEY, RegistryKeyPermissionCheck.ReadSubTree)) {
                        string[] tzSubKeyNames = tzKey.GetSubKeyNames();

                        // Each subkey name identifies one zone. Only its Display value is used to
                        // build a row in this table.
                        foreach (string zoneName in tzSubKeyNames)
                        {
                            RegistryKey zoneNameKey = tzKey.OpenSubKey(zoneName);
                            string zoneDisplay = zoneNameKey.GetValue("Display").ToString();

                            // Zones whose Display text does not match the pattern get no row.
                            var match = timeZoneRegex.Match(zoneDisplay);
                            if (match.Success)
                            {
                                double offset = 0;
                                string offsetSign = match.Groups["sign"].Value;
                                string offsetTimeSpan = match.Groups["timespan"].Value;
                                // Both the sign and the time part are required to set an offset.
                                // Otherwise the offset stays 0, as with "(UTC) ...".
                                if (!string.IsNullOrEmpty(offsetSign) && !string.IsNullOrEmpty(offsetTimeSpan))
                                {
                                    // TimeSpan.Parse reads "05:30" as hours and minutes, giving
                                    // 5.5 TotalHours. "(UTC-03:30)" becomes -3.5 once negated.
                                    offset = TimeSpan.Parse(offsetTimeSpan).TotalHours;
                                    if (offsetSign.Equals("-"))
                                        offset *= -1;
                                }
                                // Stores the full display text. No duplicate check is made, so
                                // several rows can share one offset.
                                allTimeZonesDataTable.Rows.Add(offset, zoneDisplay);
                            }
                            // The subkey is opened outside a using block, so it is closed
                            // explicitly after each iteration.
                            zoneNameKey.Close();
                        }
                    }
                }
                return allTimeZonesDataTable;
            }
        }


        /// <summary>
        /// Returns a BindingSource object with all time zones for binding.
        /// </summary>
        public static BindingSource AllTimeZonesBindingSource
        {
            get
            {
                if (null == allTimeZonesBindingSource)
                {
                    allTimeZonesBindingSource = new BindingSource(AllTimeZonesDataTable, string.Empty);
                    // Sorting applies to the binding view only, while the underlying table keeps
                    // registry order. The source is cached, so every caller shares the same
                    // position and sort.
                    allTimeZonesBindingSource.Sort = "UTCOffset ASC";
                }
                return allTimeZonesBindingSource;
            }
        }

        /// <summary>
        /// Returns a DataTable with all unique time zones.
        /// </summary>
        public static DataTable UniqueTimeZonesDataTable
        {
            get
            {
                if (null == uniqueTimeZonesDataTable)
                {
                    uniqueTimeZonesDataTable = new DataTable("UniqueTimeZones");

                    uniqueTimeZonesDataTable.Columns.Add("UTCOffset", typeof(double));
                    uniqueTimeZonesDataTable.Columns.Add("TimeZoneName", typeof(string));
                    uniqueTimeZonesDataTable.Columns.Add("TimeZoneCities", typeof(string));
                    // The primary key on UTCOffset lets Rows.Contains and Rows.Find look up by
                    // offset. It also ensures each offset appears in at most one row.
                    uniqueTimeZonesDataTable.PrimaryKey = new DataColumn[] { uniqueTimeZonesDataTable.Columns["UTCOffset"] };

                    // registry path for local machine time zones 
                    const string TIME_ZONE_LM_KEY = @"SOFTWARE\Microsoft\Windows NT\CurrentVersion\Time Zones";


                    using (RegistryKey tzKey = Registry.LocalMachine.OpenSubKey(TIME_ZONE_LM_KEY, RegistryKeyPermissionCheck.ReadSubTree))
                    {
                        string[] tzSubKeyNames = tzKey.GetSubKeyNames();

                        foreach (string zoneName in tzSubKeyNames)
                        {
                            RegistryKey zoneNameKey = tzKey.OpenSubKey(zoneName);

                            string zoneDisplayName = zoneNameKey.GetValue("Display").ToString();

                            REG_TZI_FORMAT reg_tzi_format;

                            // Only a binary TZI value is decoded. A zone with another value kind
                            // is skipped without a row.
                            if (zoneNameKey.GetValueKind("TZI") == RegistryValueKind.Binary)
                            {


                                // Copies the raw bytes into unmanaged memory so PtrToStructure can
                                // lay them out as REG_TZI_FORMAT: three 32-bit ints followed by
                                // two 16-byte SYSTEMTIME blocks.
                                var regKeyInfo = (byte[])zoneNameKey.GetValue("TZI");
                                IntPtr binKeyMem = Marshal.AllocHGlobal(regKeyInfo.Length);

                                try
                                {

                                    Marshal.Copy(regKeyInfo, 0, binKeyMem, regKeyInfo.Length);
                                    reg_tzi_format = (REG_TZI_FORMAT)Marshal.PtrToStructure(binKeyMem, typeof(REG_TZI_FORMAT));

                                    // Windows stores Bias in minutes as UTC minus local time, so
                                    // the sign is flipped. A Bias of -60 gives +1 hour, and 300
                                    // gives -5 hours.
                                    TimeSpan localOffset = TimeSpan.FromMinutes(-reg_tzi_format.Bias);
                                    double offset = localOffset.TotalHours;

                                    var match = uniqueZoneRegex.Match(zoneDisplayName);

                                    if (match.Success)
                                    {


                                        // When a row for this offset already exists, the cities
                                        // are appended on a new line. The zone name stays the one
                                        // from the first zone seen, which depends on the order the
                                        // subkeys are enumerated.
                                        if (uniqueTimeZonesDataTable.Rows.Contains(offset))
                                        {
                                            DataRow rowToUpdate = uniqueTimeZonesDataTable.Rows.Find(offset);
                                            rowToUpdate["TimeZoneCities"] = rowToUpdate["TimeZoneCities"] + Environment.NewLine + match.Groups["cities"].Value;
                                        }
                                        else
                                        {
                                            uniqueTimeZonesDataTable.Rows.Add(offset, match.Groups["zoneName"].Value, match.Groups["cities"].Value);
                                        }
                                    }

                                }
                                catch
                                {
                                    // Any failure while decoding or matching this zone is logged
                                    // at debug level only. That zone is skipped and the loop moves
                                    // on to the next subkey.
                                    log.Debug("Exception occured while handling TZI registry value.");
                                }
                                finally
                                {
                                    // Runs whether or not decoding failed, so the unmanaged buffer
                                    // is released for every zone processed.
                                    Marshal.FreeHGlobal(binKeyMem);
                                }
                            }

                            zoneNameKey.Close();
                        }
                    }
                }
                return uniqueTimeZonesDataTable;
            }
        }

        /// <summary>
        /// Returns a BindingSource object with all unique time zones for binding.
        /// </summary>
        public static BindingSource UniqueTimeZonesBindingSource
        {
            get
            {
                // Creates a new BindingSource on each read over the same cached table. Callers
                // therefore get independent positions and sorts but share the table's rows.
                return new BindingSource(UniqueTimeZonesDataTable, string.Empty) { Sort = "UTCOffset ASC" };
            }
        }

        /// <summary>
        /// Contains information about a date, time.
        /// </summary>        
        public struct SYSTEMTIME
        {
            /// <summary>
            /// The field order and the ushort size must match the Windows SYSTEMTIME layout, eight
            /// 16-bit fields. Reordering them would misalign the TZI bytes marshaled into
            /// REG_TZI_FORMAT.
            /// </summary>
            public ushort Year;
            public ushort Month;
            public ushort DayOfWeek;
            public ushort Day;
            public ushort Hour;
            public ushort Minute;
            public ushort Second;
            public ushort Milliseconds;

            public override string ToString()
            {
                return string.Format("Year={0}, Month={1}, DayOfWeek={2}, Day={3}, Hour={4}, Minute={5}, Second={6}, Milliseconds={7}",
                                Year, Month, DayOfWeek, Day, Hour, Minute, Second, Milliseconds);
            }
        }

        /// <summary>
        /// The layout mirrors the binary TZI registry value. Only Bias is read by
        /// UniqueTimeZonesDataTable, but every field is needed so the byte positions line up.
        /// </summary>
        private struct REG_TZI_FORMAT
        {
            public Int32 Bias;
            public Int32 StandardBias;
            public Int32 DaylightBias;
            private SYSTEMTIME StandardDate;
            private SYSTEMTIME DaylightDate;

            public override string ToString()
            {
                // Argument 0 is the line break, so the field values start at placeholder {1}.
                return string.Format("Bias={1}, StandardBias={2}, DaylightBias={3},{0}StandardDate={4},{0}DaylightDate={5}",
                    Environment.NewLine, Bias, StandardBias, DaylightBias, StandardDate, DaylightDate);
            }
        }
    }
}
