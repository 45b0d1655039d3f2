/*
 * Reads SMS replies that carry labelled fields such as Imei, Fix, Cell and battery level into
 * ISmsResponse objects, and turns location replies into map pushpins. ParseResponse picks the
 * reply kind from the text's leading prefix, creates an SmsResponse and then runs every extractor
 * in a fixed order. Each extractor looks for one label with a static, compiled, case-insensitive
 * regex, writes the value into the response and usually ORs a flag into SmsResponseDataType. Last,
 * Time is shifted by the configured offset plus any daylight-saving delta. GetAllLocations runs
 * ParseResponse over a batch and groups location replies per IMEI by SMS timestamp, and the two
 * pushpin methods turn such a group into map symbols.
 */
namespace SMSMenu
{
    /// <summary>
    /// All members are static and keep no state between calls besides the readonly regexes below.
    /// </summary>
    public class SmsResponseParser
    {
        private const string delim = " ";
        private const string alarmPrefix = "ALARM!";
        private const string alarmOffPrefix = "ALARM OFF!";
        private const string fixPrefix = "FIX!";
        private const string infoPrefix = "INF!";
        private const string geofencePrefix = "GEO!";
        private const string livePrefix = "Live!";
        private const string crossPrefix = "CROSS!";

        /// <summary>
        /// Needs a space before Id, so the Id inside CellId: is not taken. The value runs to the
        /// next space and may be empty.
        /// </summary>
        private static readonly System.Text.RegularExpressions.Regex idRegex = new System.Text.RegularExpressions.Regex(" Id\\:(?<id>[^ ]*)", System.Text.RegularExpressions.RegexOptions.IgnoreCase | System.Text.RegularExpressions.RegexOptions.Compiled | System.Text.RegularExpressions.RegexOptions.CultureInvariant);
        /// <summary>
        /// Fallback for getMatchingId, and it captures into the same id group name.
        /// </summary>
        private static readonly System.Text.RegularExpressions.Regex nameRegex = new System.Text.RegularExpressions.Regex(" Name\\:(?<id>[^ ]*)", System.Text.RegularExpressions.RegexOptions.IgnoreCase | System.Text.RegularExpressions.RegexOptions.Compiled | System.Text.RegularExpressions.RegexOptions.CultureInvariant);
        /// <summary>
        /// Keeps only the digits after Imei:, so the value is cut at the first non-digit and may be
        /// empty.
        /// </summary>
        private static readonly System.Text.RegularExpressions.Regex imeiRegex = new System.Text.RegularExpressions.Regex("Imei\\:(?<imei>\\d*)", System.Text.RegularExpressions.RegexOptions.IgnoreCase | System.Text.RegularExpressions.RegexOptions.Compiled | System.Text.RegularExpressions.RegexOptions.CultureInvariant);
        /// <summary>
        /// Captures the token after Time:, one space and the next token. The datetime group holds
        /// both tokens with the space, and date and time hold each part.
        /// </summary>
        private static readonly System.Text.RegularExpressions.Regex timeRegex = new System.Text.RegularExpressions.Regex("Time\\:(?<datetime>(?<date>[^ ]*)\\ (?<time>[^ ]*))", System.Text.RegularExpressions.RegexOptions.IgnoreCase | System.Text.RegularExpressions.RegexOptions.Compiled | System.Text.RegularExpressions.RegexOptions.CultureInvariant);
        /// <summary>
        /// Every part of each number is optional, so "Fix:, Sat:" still matches with empty groups,
        /// and such a reply is then not read as a location.
        /// </summary>
        private static readonly System.Text.RegularExpressions.Regex gpsDataRegex = new System.Text.RegularExpressions.Regex("Fix\\:(?<lat>[-+]?\\d*\\.?\\d*)\\,(?<lon>[-+]?\\d*\\.?\\d*)\\ Sat\\:(?<sat>\\d*)", System.Text.RegularExpressions.RegexOptions.IgnoreCase | System.Text.RegularExpressions.RegexOptions.Compiled | System.Text.RegularExpressions.RegexOptions.CultureInvariant);
        /// <summary>
        /// Labels without colons, as in Lat12.5 Lon-3.25. This pattern can match in the same text
        /// as gpsDataRegex.
        /// </summary>
        private static readonly System.Text.RegularExpressions.Regex LatLonRegex = new System.Text.RegularExpressions.Regex("Lat(?<lat>[-+]?\\d*\\.?\\d*) Lon(?<lon>[-+]?\\d*\\.?\\d*)", System.Text.RegularExpressions.RegexOptions.IgnoreCase | System.Text.RegularExpressions.RegexOptions.Compiled | System.Text.RegularExpressions.RegexOptions.CultureInvariant);
        /// <summary>
        /// Allows a sign and a fraction, but getMatchingSat reads the value as int, so 7.5 gives 0.
        /// </summary>
        private static readonly System.Text.RegularExpressions.Regex satRegex = new System.Text.RegularExpressions.Regex("Sat\\:(?<sat>[-+]?\\d*\\.?\\d*)", System.Text.RegularExpressions.RegexOptions.IgnoreCase | System.Text.RegularExpressions.RegexOptions.Compiled | System.Text.RegularExpressions.RegexOptions.CultureInvariant);

        /// <summary>
        /// The colon must follow Cell directly, so CellId: falls through to cellIdRegex. Only hex
        /// digits are kept.
        /// </summary>
        private static readonly System.Text.RegularExpressions.Regex cellRegex = new System.Text.RegularExpressions.Regex("Cell\\:(?<cell>[0-9a-fA-F]*)", System.Text.RegularExpressions.RegexOptions.IgnoreCase | System.Text.RegularExpressions.RegexOptions.Compiled | System.Text.RegularExpressions.RegexOptions.CultureInvariant);
        private static readonly System.Text.RegularExpressions.Regex cellIdRegex = new System.Text.RegularExpressions.Regex("CellId\\:(?<cell>[0-9a-fA-F]*)", System.Text.RegularExpressions.RegexOptions.IgnoreCase | System.Text.RegularExpressions.RegexOptions.Compiled | System.Text.RegularExpressions.RegexOptions.CultureInvariant);
        private static readonly System.Text.RegularExpressions.Regex versionRegex = new System.Text.RegularExpressions.Regex("Version\\:(?<version>[^ ]*)", System.Text.RegularExpressions.RegexOptions.IgnoreCase | System.Text.RegularExpressions.RegexOptions.Compiled | System.Text.RegularExpressions.RegexOptions.CultureInvariant);
        /// <summary>
        /// Matches BatLvl: and Bat_Lvl: in any case.
        /// </summary>
        private static readonly System.Text.RegularExpressions.Regex batteryLevelRegex = new System.Text.RegularExpressions.Regex("Bat_?Lvl:(?<batlvl>\\d*)", System.Text.RegularExpressions.RegexOptions.IgnoreCase | System.Text.RegularExpressions.RegexOptions.Compiled | System.Text.RegularExpressions.RegexOptions.CultureInvariant);
        /// <summary>
        /// The optional letters accept SigLvl:, SignLvl:, Sig_Lvl: and GSMSignLvl:, among other
        /// forms.
        /// </summary>
        private static readonly System.Text.RegularExpressions.Regex signalLevelRegex = new System.Text.RegularExpressions.Regex("G?S?M?Sign?_?Lvl:(?<siglvl>\\d*)", System.Text.RegularExpressions.RegexOptions.IgnoreCase | System.Text.RegularExpressions.RegexOptions.Compiled | System.Text.RegularExpressions.RegexOptions.CultureInvariant);
        /// <summary>
        /// Profile number after either Prof: or CF:.
        /// </summary>
        private static readonly System.Text.RegularExpressions.Regex activeProfileRegex = new System.Text.RegularExpressions.Regex("(Prof|CF)\\:(?<profile>\\d*)", System.Text.RegularExpressions.RegexOptions.IgnoreCase | System.Text.RegularExpressions.RegexOptions.Compiled | System.Text.RegularExpressions.RegexOptions.CultureInvariant);
        /// <summary>
        /// Accepts Op:, OpI:, Opd: and OpId:.
        /// </summary>
        private static readonly System.Text.RegularExpressions.Regex operatorRegex = new System.Text.RegularExpressions.Regex("OpI?d?\\:(?<operator>\\d*)", System.Text.RegularExpressions.RegexOptions.IgnoreCase | System.Text.RegularExpressions.RegexOptions.Compiled | System.Text.RegularExpressions.RegexOptions.CultureInvariant);
        /// <summary>
        /// Matches Geo: or GeoZone:. The reply prefix GEO! has no colon, so it is not read as a
        /// value.
        /// </summary>
        private static readonly System.Text.RegularExpressions.Regex geofenceRegex = new System.Text.RegularExpressions.Regex("Geo(Zone)?\\:(?<geofence>[^ ]*)", System.Text.RegularExpressions.RegexOptions.IgnoreCase | System.Text.RegularExpressions.RegexOptions.Compiled | System.Text.RegularExpressions.RegexOptions.CultureInvariant);
        private static readonly System.Text.RegularExpressions.Regex liveRegex = new System.Text.RegularExpressions.Regex("Live\\:(?<live>\\d*)", System.Text.RegularExpressions.RegexOptions.IgnoreCase | System.Text.RegularExpressions.RegexOptions.Compiled | System.Text.RegularExpressions.RegexOptions.CultureInvariant);
        private static readonly System.Text.RegularExpressions.Regex causeRegex = new System.Text.RegularExpressions.Regex("Cause\\:(?<cause>\\d*)", System.Text.RegularExpressions.RegexOptions.IgnoreCase | System.Text.RegularExpressions.RegexOptions.Compiled | System.Text.RegularExpressions.RegexOptions.CultureInvariant);
        /// <summary>
        /// Alt, Angle, Speed and ExtPower capture only digits, so any sign or decimal point ends
        /// the value.
        /// </summary>
        private static readonly System.Text.RegularExpressions.Regex altRegex = new System.Text.RegularExpressions.Regex("Alt\\:(?<alt>\\d*)", System.Text.RegularExpressions.RegexOptions.IgnoreCase | System.Text.RegularExpressions.RegexOptions.Compiled | System.Text.RegularExpressions.RegexOptions.CultureInvariant);
        private static readonly System.Text.RegularExpressions.Regex angleRegex = new System.Text.RegularExpressions.Regex("Angle\\:(?<angle>\\d*)", System.Text.RegularExpressions.RegexOptions.IgnoreCase | System.Text.RegularExpressions.RegexOptions.Compiled | System.Text.RegularExpressions.RegexOptions.CultureInvariant);
        private static readonly System.Text.RegularExpressions.Regex speedRegex = new System.Text.RegularExpressions.Regex("Speed\\:(?<speed>\\d*)", System.Text.RegularExpressions.RegexOptions.IgnoreCase | System.Text.RegularExpressions.RegexOptions.Compiled | System.Text.RegularExpressions.RegexOptions.CultureInvariant);
        private static readonly System.Text.RegularExpressions.Regex extPowerRegex = new System.Text.RegularExpressions.Regex("ExtPower\\:(?<ep>\\d*)", System.Text.RegularExpressions.RegexOptions.IgnoreCase | System.Text.RegularExpressions.RegexOptions.Compiled | System.Text.RegularExpressions.RegexOptions.CultureInvariant);

        /// <summary>
        /// Parses received SMS response.
        /// </summary>
        /// <param name="message">Sms to parse.</param>
        /// <returns>Type of response received.</returns>
        public static ISmsResponse ParseResponse(GH1x00Configurator.GSM.SmsMessage message)
        {
            // A null message throws. A message whose text has none of the known prefixes returns
            // null instead.
            if (message == null)
            {
                throw new System.ArgumentNullException("message");
            }

            string messageText = message.MessageText;

            // Stays null unless a prefix below matches. While it is null, all field parsing and
            // the time shift are skipped.
            ISmsResponse result = null;

            // Prefixes are compared case-sensitively at the start of the text, in this order. The
            // first one that matches sets SmsResponseType.
            if (messageText.StartsWith(fixPrefix))
            {
                result = new SmsResponse();
                result.SmsResponseType = SmsResponseType.Fixture;
            }
            else if (messageText.StartsWith(infoPrefix))
            {
                result = new SmsResponse();
                result.SmsResponseType = SmsResponseType.Information;
            }
            else if (messageText.StartsWith(alarmPrefix) || messageText.StartsWith(alarmOffPrefix))
            {
                result = new SmsResponse();
                result.SmsResponseType = SmsResponseType.Alarm;
            }
            else if (messageText.StartsWith(geofencePrefix))
            {
                result = new SmsResponse();
                result.SmsResponseType = SmsResponseType.Geofence;
            }
            else if (messageText.StartsWith(crossPrefix))
            {
                result = new SmsResponse();
                result.SmsResponseType = SmsResponseType.Cross;
            }

            // Extractors run in this order, and later ones overwrite earlier ones.
            // getMatchingLatLon replaces the coordinates from getMatchingGpsData when both
            // patterns occur, and getMatchingSat sets Satellites again from the first Sat: in the
            // text. Their bool results are ignored, and a field whose label is absent is left
            // unset, except ID and Imei.
            if (result != null)
            {
                // Message is set first so that the time fallback below can read its TimeStamp.
                result.Message = message;
                getMatchingResponse(messageText, ref result);
                getMatchingTime(messageText, ref result);
                getMatchingGpsData(messageText, ref result);
                getMatchingOperator(messageText, ref result);
                getMatchingCell(messageText, ref result);
                getMatchingSignalLevel(messageText, ref result);
                getMatchingBattery(messageText, ref result);
                getMatchingVersion(messageText, ref result);
                getMatchingActiveProfile(messageText, ref result);
                getMatchingLive(messageText, ref result);
                getMatchingGeofence(messageText, ref result);
                getMatchingLatLon(messageText, ref result);
                getMatchingSat(messageText, ref result);
                getMatchingCause(messageText, ref result);
                getMatchingAlt(messageText, ref result);
                getMatchingAngle(messageText, ref result);
                getMatchingSpeed(messageText, ref result);
                getMatchingExtPower(messageText, ref result);
            }

            if (result != null)
            {
                System.DateTime smsTime;
                System.DateTime parseTime = System.DateTime.MinValue;
                // When no Time: field was found, Time is still null and TryParse fails, so the
                // SMS's own TimeStamp is used instead. The same fallback happens when the device
                // text does not parse in the current culture.
                if (!System.DateTime.TryParse(System.Convert.ToString(result.Time), out smsTime))
                {
                    smsTime = System.Convert.ToDateTime(result.Message.TimeStamp);
                }
                // MinValue and MaxValue are kept as they are, because adding hours to them could
                // leave the DateTime range and throw.
                if ((smsTime == System.DateTime.MinValue) || (smsTime == System.DateTime.MaxValue))
                {
                    parseTime = smsTime;
                }
                else
                {
                    //if the timezone observes daylight savings time and current date is in daylight savings time then offset is +1 otherwise 0
                    //Offset = LocalServerSetting + DSTOFFset + Offset
                    double dstHours = System.TimeZone.CurrentTimeZone.GetDaylightChanges(System.DateTime.Now.Year).Delta.TotalHours;
                    // Example: a TimeOffset of 2 and a one-hour daylight delta give smsTime plus 3
                    // hours when smsTime falls in daylight time, and plus 2 hours otherwise. The
                    // delta comes from the current year's rules, not from smsTime's year.
                    parseTime = smsTime.AddHours(GH1x00Configurator.Common.Config.CommonConfig.Instance.TimeOffset + (System.TimeZone.CurrentTimeZone.IsDaylightSavingTime(smsTime) ? dstHours : 0));
                }
                // Time is written back as a string in the current culture's format, replacing the
                // device text. Readers such as PushpinFromSmsLocation therefore see the shifted
                // time.
                result.Time = System.Convert.ToString(parseTime);
            }

            return result;
        }

        /// <summary>
        /// Gets all locations from given messages.
        /// </summary>
        /// <param name="messages">List of messages.</param>
        /// <returns>Dictionary, which keys are IMEI numbers, and values are sorted lists of locations.</returns>
        public static System.Collections.Generic.Dictionary<string, System.Collections.Generic.SortedList<System.DateTime, ISmsResponse>>
            GetAllLocations(System.Collections.Generic.List<GH1x00Configurator.GSM.SmsMessage> messages)
        {
            System.Collections.Generic.Dictionary<string, System.Collections.Generic.SortedList<System.DateTime, ISmsResponse>>
                result = new System.Collections.Generic.Dictionary<string, System.Collections.Generic.SortedList<System.DateTime, ISmsResponse>>();

            System.Collections.Generic.SortedList<System.DateTime, ISmsResponse> current;
            // A null list throws here, and null items are skipped.
            foreach (GH1x00Configurator.GSM.SmsMessage message in messages)
            {
                if (message != null)
                {
                    ISmsResponse response = ParseResponse(message);
                    // Drops replies of unknown kind (null) and replies without the Location flag.
                    // That flag is set only by getMatchingGpsData or getMatchingLatLon, and only
                    // after both coordinates parse.
                    if ((response != null)
                        && ((response.SmsResponseDataType & SmsResponseDataType.Location) == SmsResponseDataType.Location))  //get only messages that are locations
                    {
                        // Replies without an Imei field carry an empty IMEI and so share one
                        // group.
                        if (!result.ContainsKey(response.Imei))
                        {
                            // messages.Count is an upper bound on the entries for any one IMEI, so
                            // it serves as the initial capacity.
                            result.Add(response.Imei, new System.Collections.Generic.SortedList<System.DateTime, ISmsResponse>(messages.Count));
                        }
                        current = result[response.Imei];
                        // Keyed by the SMS TimeStamp, not by the parsed Time. The indexer replaces
                        // an earlier reply that has the same timestamp, where Add would throw.
                        current[message.TimeStamp] = response;
                    }
                }
            }

            return result;
        }

        public static GH1x00Configurator.Common.Mapping.PushpinCollection
            PushpinCollectionFromSmsLocationList(System.Collections.Generic.SortedList<System.DateTime, ISmsResponse> locations)
        {
            GH1x00Configurator.Common.Mapping.PushpinCollection result =
                new GH1x00Configurator.Common.Mapping.PushpinCollection(locations.Count);

            Jalterex.Mapping.Pushpin pushpin;
            // SortedList yields values in ascending key order, so pins are added oldest timestamp
            // first.
            foreach (ISmsResponse location in locations.Values)
            {
                // The Location flag is checked again so that a list not built by GetAllLocations
                // can still be passed in. Other entries are skipped, so the capacity from
                // locations.Count may exceed the number of pins added.
                if ((location.SmsResponseDataType & SmsResponseDataType.Location) == SmsResponseDataType.Location)
                {
                    pushpin = PushpinFromSmsLocation(location);
                    result.Add(pushpin);
                }
            }

            return result;
        }

        /// <summary>
        /// Builds one pin at the reply's Latitude and Longitude without checking the Location flag.
        /// The collection method above filters before calling it.
        /// </summary>
        public static Jalterex.Mapping.Pushpin PushpinFromSmsLocation(ISmsResponse smsLocation)
        {
            Jalterex.Mapping.Pushpin result = new Jalterex.Mapping.Pushpin();
            result.Location = new Jalterex.Gps.GpsLocation(smsLocation.Latitude, smsLocation.Longitude);
            // Details has three lines, each filled from a resource format string with Time,
            // Satellites and Cell. After ParseResponse, Time is the shifted string.
            result.Details = string.Format(System.Globalization.CultureInfo.InvariantCulture, "{0}\n{1}\n{2}",
                string.Format(System.Globalization.CultureInfo.InvariantCulture,
                SMSMenu.Properties.Resources.MapPushpinDetailsTimeFormat, smsLocation.Time),
                string.Format(System.Globalization.CultureInfo.InvariantCulture,
                SMSMenu.Properties.Resources.MapPushpinDetailsSatellitesFormat, smsLocation.Satellites),
                string.Format(System.Globalization.CultureInfo.InvariantCulture,
                SMSMenu.Properties.Resources.MapPushpinDetailsCellFormat, smsLocation.Cell));
            // Alarm replies, "ALARM OFF!" included, get a red dot and all others a blue one.
            result.Symbol = (smsLocation.SmsResponseType == SmsResponseType.Alarm) ? Jalterex.Mapping.Symbol.RedDot : Jalterex.Mapping.Symbol.BlueDot;

            return result;
        }

        /// <summary>
        /// Sets id and imei of the message to given object.
        /// </summary>
        /// <param name="input">Input string.</param>
        /// <param name="smsResponse">sms response object.</param>
        private static void getMatchingResponse(string input, ref ISmsResponse smsResponse)
        {
            // ID and Imei are always assigned, even as empty strings. The other extractors, by
            // contrast, leave a field untouched when its label is missing.
            smsResponse.ID = getMatchingId(input);
            smsResponse.Imei = getMatchingImei(input);
        }

        /// <summary>
        /// Gets id of the message from string.
        /// </summary>
        /// <param name="input">Input string.</param>
        /// <returns>ID string.</returns>
        private static string getMatchingId(string input)
        {
            string result = "";

            if (idRegex.IsMatch(input))
            {
                System.Text.RegularExpressions.Match match = idRegex.Match(input);
                result = match.Groups["id"].Value;
            }

            // An Id: with no value counts as missing, so Name: is tried as well. If both are
            // missing, the result stays empty.
            if (result == "")
            {
                if (nameRegex.IsMatch(input))
                {
                    System.Text.RegularExpressions.Match match = nameRegex.Match(input);
                    result = match.Groups["id"].Value;
                }
            }

            return result;
        }

        /// <summary>
        /// Gets imei of the message from string.
        /// </summary>
        /// <param name="input">Input string.</param>
        /// <returns>IMEI string.</returns>
        private static string getMatchingImei(string input)
        {
            // Stays empty when no Imei: is present or when no digits follow it.
            string result = "";

            if (imeiRegex.IsMatch(input))
            {
                System.Text.RegularExpressions.Match match = imeiRegex.Match(input);
                result = match.Groups["imei"].Value;
            }

            return result;
        }

        /// <summary>
        /// Gets time from input string.
        /// </summary>
        /// <param name="input">Input string.</param>
        /// <param name="smsResponse">Data to manage.</param>        
        private static bool getMatchingTime(string input, ref ISmsResponse smsResponse)
        {
            if (timeRegex.IsMatch(input))
            {
                System.Text.RegularExpressions.Match match = timeRegex.Match(input);
                string smsTime = match.Groups["datetime"].Value;
                // datetime always holds at least the separating space, so the last-character index
                // is valid. A ';' stuck to the time token is dropped here because [^ ]* stops only
                // at spaces.
                if (smsTime[smsTime.Length - 1] == ';')
                {
                    smsTime = smsTime.Remove(smsTime.Length - 1);
                }
                // Stored as raw text with no data-type flag. ParseResponse reads it and reformats
                // it afterwards.
                smsResponse.Time = smsTime;

                return true;
            }

            return false;
        }

        private static bool getMatchingCell(string input, ref ISmsResponse smsResponse)
        {
            string cell = "";

            // Cell: is tried before CellId:. Both regexes cannot match the same label, because
            // Cell: needs the colon directly after Cell.
            if (cellRegex.IsMatch(input))
            {
                System.Text.RegularExpressions.Match match = cellRegex.Match(input);
                cell = match.Groups["cell"].Value;
            }
            else if (cellIdRegex.IsMatch(input))
            {
                System.Text.RegularExpressions.Match match = cellIdRegex.Match(input);
                cell = match.Groups["cell"].Value;
            }

            // An empty value, such as Cell: followed by a space, sets neither Cell nor the flag
            // and returns false.
            if (cell != "")
            {
                smsResponse.Cell = cell;
                smsResponse.SmsResponseDataType |= SmsResponseDataType.Cell;
                return true;
            }

            return false;
        }

        private static bool getMatchingVersion(string input, ref ISmsResponse smsResponse)
        {
            if (versionRegex.IsMatch(input))
            {
                System.Text.RegularExpressions.Match match = versionRegex.Match(input);
                // Any non-space token is taken, possibly an empty one, and the Version flag is set
                // even then.
                smsResponse.Version = match.Groups["version"].Value;
                smsResponse.SmsResponseDataType |= SmsResponseDataType.Version;
                return true;
            }

            return false;
        }

        private static bool getMatchingGpsData(string input, ref ISmsResponse smsResponse)
        {
            int temp = 0;

            if (gpsDataRegex.IsMatch(input))
            {
                System.Text.RegularExpressions.Match match = gpsDataRegex.Match(input);

                // Example: Fix:12.5,-3.25 Sat:7 gives latitude 12.5, longitude -3.25 and 7
                // satellites, with the Location flag set. When either coordinate is empty or
                // unreadable, the method returns before Satellites or the flag is set.
                if (!readLocation(match, smsResponse))
                {
                    return false;
                }

                // A failed parse leaves temp at 0, so Satellites becomes 0.
                int.TryParse(match.Groups["sat"].Value, out temp);
                smsResponse.Satellites = temp;

                smsResponse.SmsResponseDataType |= SmsResponseDataType.Location;

                return true;
            }

            return false;
        }

        /// <summary>
        /// Sets the latitude and longitude from the match's lat and lon groups. Invariant culture
        /// keeps '.' as the decimal separator whatever the machine's regional settings are. An
        /// empty or unreadable group sets nothing and gives false.
        /// </summary>
        private static bool readLocation(System.Text.RegularExpressions.Match match, ISmsResponse smsResponse)
        {
            double lat;
            double lon;
            if (!double.TryParse(match.Groups["lat"].Value, System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out lat)
                || !double.TryParse(match.Groups["lon"].Value, System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out lon))
            {
                return false;
            }
            // Both values are written only after both parse, so a half-readable pair changes
            // neither coordinate.
            smsResponse.Latitude = lat;
            smsResponse.Longitude = lon;
            return true;
        }

        private static bool getMatchingLatLon(string input, ref ISmsResponse smsResponse)
        {
            // Runs after getMatchingGpsData, so these coordinates win when both forms are present.
            // No satellite count is read here; getMatchingSat covers that.
            if (LatLonRegex.IsMatch(input))
            {
                System.Text.RegularExpressions.Match match = LatLonRegex.Match(input);
                if (!readLocation(match, smsResponse))
                {
                    return false;
                }
                smsResponse.SmsResponseDataType |= SmsResponseDataType.Location;

                return true;
            }

            return false;
        }

        private static bool getMatchingSat(string input, ref ISmsResponse smsResponse)
        {
            if (satRegex.IsMatch(input))
            {
                int temp = 0;
                System.Text.RegularExpressions.Match match = satRegex.Match(input);

                // Sets Satellites without a data-type flag. A leading sign is accepted, but a
                // value with a decimal point fails int parsing and gives 0.
                int.TryParse(match.Groups["sat"].Value, out temp);
                smsResponse.Satellites = temp;

                return true;
            }

            return false;
        }

        private static bool getMatchingCause(string input, ref ISmsResponse smsResponse)
        {
            if (causeRegex.IsMatch(input))
            {
                int temp = 0;
                System.Text.RegularExpressions.Match match = causeRegex.Match(input);

                // The Cause flag is set even when no digits follow the label, in which case Cause
                // becomes 0.
                int.TryParse(match.Groups["cause"].Value, out temp);
                smsResponse.Cause = temp;
                smsResponse.SmsResponseDataType |= SmsResponseDataType.Cause;

                return true;
            }

            return false;
        }

        private static bool getMatchingBattery(string input, ref ISmsResponse smsResponse)
        {
            int temp = 0;

            if (batteryLevelRegex.IsMatch(input))
            {
                System.Text.RegularExpressions.Match match = batteryLevelRegex.Match(input);

                // As with Cause, a missing value still sets the BatteryLevel flag, with a level of
                // 0.
                int.TryParse(match.Groups["batlvl"].Value, out temp);
                smsResponse.BatLevel = temp;
                smsResponse.SmsResponseDataType |= SmsResponseDataType.BatteryLevel;

                return true;
            }

            return false;
        }

        private static bool getMatchingSignalLevel(string input, ref ISmsResponse smsResponse)
        {
            int temp = 0;

            if (signalLevelRegex.IsMatch(input))
            {
                System.Text.RegularExpressions.Match match = signalLevelRegex.Match(input);

                // An empty or too-long number stores 0 but still sets the SignalLevel flag.
                int.TryParse(match.Groups["siglvl"].Value, out temp);
                smsResponse.SignalLevel = temp;
                smsResponse.SmsResponseDataType |= SmsResponseDataType.SignalLevel;

                return true;
            }

            return false;
        }

        private static bool getMatchingActiveProfile(string input, ref ISmsResponse smsResponse)
        {
            int temp = 0;

            if (activeProfileRegex.IsMatch(input))
            {
                System.Text.RegularExpressions.Match match = activeProfileRegex.Match(input);
                // The value and the Profile flag are set only when the digits parse. Prof: alone
                // returns false and leaves ActiveProfile unchanged.
                if (int.TryParse(match.Groups["profile"].Value, System.Globalization.NumberStyles.Integer,
                    System.Globalization.CultureInfo.InvariantCulture, out temp))
                {
                    smsResponse.ActiveProfile = temp;
                    smsResponse.SmsResponseDataType |= SmsResponseDataType.Profile;

                    return true;
                }
            }

            return false;
        }

        private static bool getMatchingOperator(string input, ref ISmsResponse smsResponse)
        {
            int temp = 0;

            if (operatorRegex.IsMatch(input))
            {
                System.Text.RegularExpressions.Match match = operatorRegex.Match(input);
                // The parse result is ignored. An empty value, or a number too long for int,
                // stores 0 and still sets the Operator flag.
                int.TryParse(match.Groups["operator"].Value, System.Globalization.NumberStyles.Integer,
                    System.Globalization.CultureInfo.InvariantCulture, out temp);
                smsResponse.Operator = temp;
                smsResponse.SmsResponseDataType |= SmsResponseDataType.Operator;

                return true;
            }

            return false;
        }

        private static bool getMatchingGeofence(string input, ref ISmsResponse smsResponse)
        {
            if (geofenceRegex.IsMatch(input))
            {
                System.Text.RegularExpressions.Match match = geofenceRegex.Match(input);
                // The value is the token up to the next space and may be empty; the flag is set
                // either way.
                smsResponse.Geofence = match.Groups["geofence"].Value;
                smsResponse.SmsResponseDataType |= SmsResponseDataType.Geofence;

                return true;
            }

            return false;
        }

        private static bool getMatchingLive(string input, ref ISmsResponse smsResponse)
        {
            int temp = 0;

            if (liveRegex.IsMatch(input))
            {
                System.Text.RegularExpressions.Match match = liveRegex.Match(input);
                // Set only when digits follow Live: and parse. Otherwise both the field and the
                // flag stay untouched.
                if (int.TryParse(match.Groups["live"].Value, System.Globalization.NumberStyles.Integer,
                    System.Globalization.CultureInfo.InvariantCulture, out temp))
                {
                    smsResponse.Live = temp;
                    smsResponse.SmsResponseDataType |= SmsResponseDataType.Live;

                    return true;
                }
            }

            return false;
        }

        private static bool getMatchingAlt(string input, ref ISmsResponse smsResponse)
        {
            if (altRegex.IsMatch(input))
            {
                System.Text.RegularExpressions.Match match = altRegex.Match(input);
                // Alt:-5 stores an empty string, because the minus sign ends the digit capture. No
                // data-type flag is set for Alt, Angle, Speed or ExtPower.
                smsResponse.Alt = match.Groups["alt"].Value;

                return true;
            }

            return false;
        }

        private static bool getMatchingAngle(string input, ref ISmsResponse smsResponse)
        {
            if (angleRegex.IsMatch(input))
            {
                System.Text.RegularExpressions.Match match = angleRegex.Match(input);
                // Stored as the digit text with no numeric conversion.
                smsResponse.Angle = match.Groups["angle"].Value;

                return true;
            }

            return false;
        }

        private static bool getMatchingSpeed(string input, ref ISmsResponse smsResponse)
        {
            if (speedRegex.IsMatch(input))
            {
                System.Text.RegularExpressions.Match match = speedRegex.Match(input);
                // Speed:12.5 stores 12, the digits before the point.
                smsResponse.Speed = match.Groups["speed"].Value;

                return true;
            }

            return false;
        }

        private static bool getMatchingExtPower(string input, ref ISmsResponse smsResponse)
        {
            if (extPowerRegex.IsMatch(input))
            {
                System.Text.RegularExpressions.Match match = extPowerRegex.Match(input);
                // An ExtPower: label with no digits stores an empty string and still returns true.
                smsResponse.ExtPower = match.Groups["ep"].Value;

                return true;
            }

            return false;
        }
    }
}
