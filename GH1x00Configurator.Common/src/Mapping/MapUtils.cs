/*
 * Turns GPS message rows into what a map pushpin shows: a symbol chosen from speed, heading and
 * engine state, a symbol set and state chosen from a configured data source type, and a multi-line
 * details label. The label combines date, time, speed, identification text and sensor readings.
 * Every member is static, and the results depend on shared settings in AppConfig.Default and on
 * the data set held in MapsManager.Default.LastObjectMessages. GetTrackLocations is separate: it
 * cuts an index range out of a copy of a track table and passes it through MapTrackFilter.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;
using System.Data;
using System.Collections;
using System.Collections.ObjectModel;
using System.Text;
using Jalterex.Mapping;
using Jalterex.Gps;
using Jalterex.Logging;
using Jalterex.Globalization;

namespace GH1x00Configurator.Common.Mapping
{
    public class MapUtils
    {
        #region static
        private static readonly ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// Picks a symbol in priority order: yellow dot, then red dot, then a heading arrow or
        /// green dot. A later rule is only reached when the earlier ones fail.
        /// </summary>
        public static Symbol GetSymbol(DataRow row)
        {
            // Unknown speed 255
            int iSpeed = 255;
            // Speed wins over VectorSpeed when both columns exist; the cell must hold a boxed int,
            // because a DBNull or other type makes the cast throw.
            if (row.Table.Columns.Contains("Speed"))
            {
                iSpeed = (int)row["Speed"];
            }
            else if (row.Table.Columns.Contains("VectorSpeed"))
            {
                iSpeed = (int)row["VectorSpeed"];
            }

            // A value of -1 marks an unknown heading and suppresses the arrow symbols further
            // down.
            int iDirection = -1;
            if (row.Table.Columns.Contains("Angle"))
            {
                iDirection = (int)row["Angle"];
            }
            else if (row.Table.Columns.Contains("VectorAngle"))
            {
                iDirection = (int)row["VectorAngle"];
            }

            // In C# the remainder keeps the sign, so -1 stays -1 and the unknown marker survives;
            // a heading of 370 becomes 10.
            iDirection = iDirection % 360;

            // A boolean EngineOn column maps to 1 or 0; without it the value comes from
            // GetEngineValue, and 0 counts as engine off.
            double iEngineValue;
            if (row.Table.Columns.Contains("EngineOn"))
            {
                iEngineValue = (bool)row["EngineOn"] ? 1 : 0;
            }
            else
            {
                iEngineValue = GetEngineValue(row);
            }
            Symbol symbol = Symbol.Default;

            // Yellow is used when the speed is unknown and last known locations are shown, or when
            // this message's MessageId is found in the MessageGoodGps table. Rows.Find needs a
            // primary key on that table.
            if ((iSpeed == 255 && AppConfig.Default.ShowLastKnownLocation) || (MapsManager.Default.LastObjectMessages != null &&
                   MapsManager.Default.LastObjectMessages.Tables.Contains("MessageGoodGps") &&
                   MapsManager.Default.LastObjectMessages.Tables["MessageGoodGps"].Rows.Find(row["MessageId"]) != null))
            {
                symbol = Symbol.YellowDot;
            }
            else if (((iSpeed <= AppConfig.Default.StopSpeed) || (iSpeed > AppConfig.Default.StopSpeed && iEngineValue == 0)))
            {
                symbol = Symbol.RedDot;
            }
            else if (iSpeed > AppConfig.Default.StopSpeed)
            {
                // Arrows appear only when the setting is on and a heading is known; otherwise a
                // moving object gets the green dot.
                if (AppConfig.Default.ShowDirections && iDirection != -1)
                {
                    // The eight sectors are about 45 degrees wide and centred on the compass
                    // points, with integer bounds. For example, 0–23 and 337–359 give North, 24–66
                    // give NorthEast, and 67–112 give East.
                    if (iDirection >= (360 - 23) || iDirection <= (0 + 23))
                    {
                        symbol = Symbol.North;
                    }
                    else if (iDirection > (0 + 23) && iDirection < (45 + 22))
                    {
                        symbol = Symbol.NorthEast;
                    }
                    else if (iDirection >= (90 - 23) && iDirection <= (90 + 22))
                    {
                        symbol = Symbol.East;
                    }
                    else if (iDirection > (90 + 22) && iDirection < (135 + 23))
                    {
                        symbol = Symbol.SouthEast;
                    }
                    else if (iDirection >= (180 - 22) && iDirection <= (180 + 22))
                    {
                        symbol = Symbol.South;
                    }
                    else if (iDirection > (180 + 22) && iDirection < (225 + 23))
                    {
                        symbol = Symbol.SouthWest;
                    }
                    else if (iDirection >= (270 - 22) && iDirection <= (270 + 22))
                    {
                        symbol = Symbol.West;
                    }
                    else if (iDirection > (270 + 22) && iDirection < (315 + 23))
                    {
                        symbol = Symbol.NorthWest;
                    }
                }
                else
                {
                    symbol = Symbol.GreenDot;
                }
            }
            return symbol;
        }

        /// <summary>
        /// Uses the small variants when the configured symbol size is Small. A data source type of
        /// 0 keeps the default set. Otherwise a value of 0 selects the passive set, a positive
        /// value the active set, and a negative value keeps the default.
        /// </summary>
        public static SymbolSet GetSymbolSet(DataRow row)
        {
            SymbolSet set = AppConfig.Default.MapSymbolSize == SymbolSize.Small ? SymbolSet.DefaultSmall : SymbolSet.Default;
            if (AppConfig.Default.ObjectSymbolClientDataSourceType != 0)
            {
                double dataSourceValue = GetDataSourceValue(AppConfig.Default.ObjectSymbolClientDataSourceType, row);
                if (dataSourceValue == 0)
                {
                    if (AppConfig.Default.MapSymbolSize == SymbolSize.Small)
                    {
                        set = SymbolSet.PasiveSmall;
                    }
                    else
                    {
                        set = SymbolSet.Pasive;
                    }
                }
                else if (dataSourceValue > 0)
                {
                    if (AppConfig.Default.MapSymbolSize == SymbolSize.Small)
                    {
                        set = SymbolSet.ActiveSmall;
                    }
                    else
                    {
                        set = SymbolSet.Active;
                    }
                }
            }
            return set;
        }

        /// <summary>
        /// Follows the same rule as GetSymbolSet: None for type 0 or a negative value, Pasive for
        /// 0, Active for a positive value.
        /// </summary>
        public static SymbolState GetSymbolState(DataRow row)
        {
            SymbolState symbolState = SymbolState.None;
            if (AppConfig.Default.ObjectSymbolClientDataSourceType != 0)
            {
                double dataSourceValue = GetDataSourceValue(AppConfig.Default.ObjectSymbolClientDataSourceType, row);

                if (dataSourceValue == 0)
                {
                    symbolState = SymbolState.Pasive;
                }
                else if (dataSourceValue > 0)
                {
                    symbolState = SymbolState.Active;
                }
            }
            return symbolState;
        }

        /// <summary>
        /// Builds one "Name: value (units)" line per DATA row belonging to the message, joined with
        /// newlines. It returns an empty string when the message has no data rows.
        /// </summary>
        public static string GetPins(long messageID, DataSet objects)
        {
            string pinsValue = string.Empty;
            int dataCount = 0;
            DataRow dataSourceRow;
            double dbl;
            double dblMin;
            double dblMax;
            string unitsDisplayString = string.Empty;

            DataView dvData = objects.Tables["DATA"].DefaultView;
            // This changes the table's shared DefaultView, so the filter stays set for other users
            // of that view after the call.
            dvData.RowFilter = "MessageId = " + messageID;
            dataCount = dvData.Count;
            if (dataCount == 0) return pinsValue;

            List<DataRowView> sortedList = new List<DataRowView>(dvData.Count);

            // Rows whose data source is named "T" (any case) move to the front. When there are
            // several such rows, each one is inserted at index 0, so they end up in reverse order.
            foreach (DataRowView row in dvData)
            {
                dataSourceRow = objects.Tables["DATASOURCE"].Rows.Find(row["DataSourceId"]);
                if (dataSourceRow["Name"].ToString().Equals("T", StringComparison.InvariantCultureIgnoreCase))
                {
                    sortedList.Insert(0, row);
                }
                else
                {
                    sortedList.Add(row);
                }
            }

            StringBuilder sb = new StringBuilder();
            foreach (DataRowView row in sortedList)
            {
                // Every DataSourceId must exist in DATASOURCE, which needs a primary key for Find;
                // the row supplies Min, Max, Units, Format and Name.
                dataSourceRow = objects.Tables["DATASOURCE"].Rows.Find(row["DataSourceId"]);
                // Stored values are parsed with the invariant culture but shown with the current
                // culture through the data source's Format string.
                dbl = Convert.ToDouble(row["Value"], CultureInfo.InvariantCulture);
                dblMin = Convert.ToDouble(dataSourceRow["Min"], CultureInfo.InvariantCulture);
                dblMax = Convert.ToDouble(dataSourceRow["Max"], CultureInfo.InvariantCulture);
                unitsDisplayString = AppConfig.CurrentDisplayUnitsConverter.DisplayLocalizedUnitsStringFromMetricUnitsString(dataSourceRow["Units"].ToString());

                if (sb.Length > 0)
                {
                    sb.Append("\n");
                }
                sb.Append(dataSourceRow["Name"]);
                sb.Append(": ");

                // Only values inside the inclusive Min–Max range are shown. With Min 0 and Max
                // 100, a value of 150 shows the not-available text instead.
                if (dbl >= dblMin && dbl <= dblMax)
                {
                    sb.Append(AppConfig.CurrentDisplayUnitsConverter.DisplayUnitsFrom(dataSourceRow["Units"].ToString(), dbl).ToString(dataSourceRow["Format"].ToString(), CultureInfo.CurrentCulture));
                    sb.Append(" (");
                    sb.Append(unitsDisplayString);
                    sb.Append(")");
                }
                else
                {
                    sb.Append(Properties.Resources.NotAvailableShort);
                    sb.Append(", ");
                }
            }

            return sb.ToString();
        }

        public static double GetEngineValue(DataRow row)
        {
            double dbEngineValue = 0;
            return dbEngineValue;
        }

        public static double GetDataSourceValue(int inputType, DataRow row)
        {
            double value = -1;
            return value;
        }
        public static string GetRfidInfo(int objectId)
        {
            string s_rfidInfo = "";
            return s_rfidInfo;
        }

        /// <summary>
        /// Returns text only when iButton use is enabled, a lookup succeeds and the button is on.
        /// The driver name is preferred, and the raw id string is used when the name is empty.
        /// </summary>
        public static string GetIButtonInfo(int objectId)
        {
            string iButtonInfo = "";

            if (AppConfig.Default.UseIButton)
            {
                string idStr;
                bool isOn;
                string driverName;

                if (FindObjectIButtonAndDriver(objectId, out idStr, out isOn, out driverName))
                {
                    if (isOn)
                    {
                        if (driverName.Length > 0)
                        {
                            iButtonInfo = string.Format(CultureInfo.InvariantCulture, Properties.Resources.IButtonValueFormat, driverName);
                        }
                        else
                        {
                            iButtonInfo = string.Format(CultureInfo.InvariantCulture, Properties.Resources.IButtonValueFormat, idStr);
                        }
                    }
                }
            }

            return iButtonInfo;
        }

        public static bool FindObjectIButtonAndDriver(int objectId, out string iButton, out bool isIButtonOn, out string driverName)
        {
            iButton = "";
            isIButtonOn = false;
            driverName = "";
            return false;
        }

        /// <summary>
        /// Builds the details label from the date, time and speed, then appends the RFID, iButton
        /// and pin texts. Each non-empty part starts on its own line.
        /// </summary>
        public static string GetObjectPushpinDetails(DataRow objectRow)
        {
            long messageID = (long)objectRow["MessageId"];
            string rfidInfo = string.Empty;
            int objectID = -1;

            // An ObjectId column is optional; without it -1 is passed to the RFID and iButton
            // lookups.
            if (objectRow.Table.Columns.Contains("ObjectId"))
            {
                objectID = (int)objectRow["ObjectId"];
            }

            string pinsValue = string.Empty;

            rfidInfo = GetRfidInfo(objectID);
            rfidInfo = rfidInfo.Length > 0 ? "\n" + rfidInfo : rfidInfo;

            string iButton = GetIButtonInfo(objectID);
            iButton = iButton.Length > 0 ? "\n" + iButton : iButton;

            pinsValue = GetPins(messageID, MapsManager.Default.LastObjectMessages);
            pinsValue = pinsValue.Length > 0 ? "\n" + pinsValue : pinsValue;

            // DateTime is preferred, then GpsTime; when neither column exists the current local
            // time is shown.
            DateTime dtDateTime = DateTime.Now;
            if (objectRow.Table.Columns.Contains("DateTime"))
            {
                dtDateTime = (DateTime)objectRow["DateTime"];
            }
            else if (objectRow.Table.Columns.Contains("GpsTime"))
            {
                dtDateTime = (DateTime)objectRow["GpsTime"];
            }

            // Unlike GetSymbol, a missing speed column gives 0, which is displayed as a number.
            // Only a stored 255 shows the not-available text.
            int speed = 0;
            if (objectRow.Table.Columns.Contains("Speed"))
            {
                speed = (int)objectRow["Speed"];
            }
            else if (objectRow.Table.Columns.Contains("VectorSpeed"))
            {
                speed = (int)objectRow["VectorSpeed"];
            }

            TimeSpan ts = dtDateTime.TimeOfDay;

            // The speed is converted from km into the configured measurement system and formatted
            // as "0.#", so 37.46 display units become "37.5" and 40 becomes "40". A literal "{0}"
            // is passed in, so the label still holds a placeholder when it reaches
            // FormatSpeedUnits.
            return new DisplayUnitsConverter(AppConfig.Default.MeasurementSystem).FormatSpeedUnits(string.Format(CultureInfo.InvariantCulture,
                    Properties.Resources.PointLabelFormatWithUnits,
                    "\n",
                    dtDateTime.ToShortDateString(),
                    new DateTime().Add(ts).ToString("HH:mm:ss"),
                    speed != 255 ? new DisplayUnitsConverter(AppConfig.Default.MeasurementSystem).DisplayUnitsFromKm(speed).ToString("0.#", CultureInfo.CurrentCulture) : Properties.Resources.NotAvailableShort,
                    "{0}")) + rfidInfo + iButton + pinsValue;
        }

        /// <summary>
        /// Returns filtered locations for rows startRowIndex to endRowIndex inclusive; the caller's
        /// table is left untouched because the trimming works on a copy.
        /// </summary>
        public static ICollection<IGpsLocation> GetTrackLocations(DataTable trackData, int startRowIndex, int endRowIndex,
            bool optimize)
        {
            // Equal indexes also return an empty collection, so a range must span at least two
            // rows.
            if (startRowIndex >= endRowIndex) return new Collection<IGpsLocation>();

            using (DataTable trackTable = trackData.Copy())
            {
                // For 10 rows with start 2 and end 5, two rows are removed from the front and
                // 10-5-1 = 4 from the back, leaving the original rows 2 to 5.
                int count1 = startRowIndex;
                int count2 = trackData.Rows.Count - endRowIndex - 1;

                while (0 < count1--)
                    trackTable.Rows.RemoveAt(0);
                while (0 < count2--)
                    trackTable.Rows.RemoveAt(trackTable.Rows.Count - 1);

                // The filtered locations are copied into a list before the using block disposes
                // the copied table.
                List<IGpsLocation> locations = new List<IGpsLocation>(
                    new MapTrackFilter(optimize).Process(trackTable));
                return locations;
            }
        }

        #endregion static
    }
}
