/*
 * Saves a list of GeoZone objects to a binary file, loads them back, and builds zones from
 * strings. SaveToFile writes an Int32 zone count and then one fixed-layout record per zone.
 * ReadFromFile must read the same fields in the same order and sizes, so a change on one side must
 * be made on the other too. Strings are stored as fixed-length runs of chars: WriteString pads
 * them with '\0' and ReadString strips the padding. For polygon zones the writer also derives a
 * center from the mean of the points and a bounding radius from DistHaversine.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;

using Jalterex.Logging;
using Jalterex.Windows.Forms;

namespace Device
{
    internal class GeoZonesManager
    {
        /// <summary>
        /// Fixed char counts of the name and phone fields in every record; changing them changes
        /// the record layout, so files written with other values no longer line up.
        /// </summary>
        private const int MAX_NAME_LENGTH = 12;
        private const int MAX_PHONE_LENGTH = 16;

        private static ILog _logger = LogManager.GetLogger(typeof(GeoZonesManager));

        public GeoZonesManager()
        {
            // Each construction replaces the shared static logger with one for the runtime type,
            // and the static methods then log through whichever logger was set last.
            _logger = LogManager.GetLogger(GetType());
        }

        public static List<GeoZone> ReadFromFile(string path)
        {
            List<GeoZone> geoZones = new List<GeoZone>();

            // One table is reused for every zone: it is cleared before each zone's rows are added,
            // and each zone gets a copy of it.
            DataTable table = GeoZone.GetCleerPointsTable();

            if (System.IO.File.Exists(path))
            {
                FileStream fs = System.IO.File.Open(path, FileMode.Open, FileAccess.Read);
                BinaryReader br = new BinaryReader(fs);
                try
                {
                    int zonesCount = br.ReadInt32();

                    for (int i = 0; i < zonesCount; i++)
                    {
                        bool zoneEnable = br.ReadBoolean();
                        bool[] weekDays = new bool[7];

                        for (int day = 0; day < 7; day++)
                        {
                            weekDays[day] = br.ReadBoolean();
                        }

                        byte startHour = br.ReadByte();
                        byte startMinute = br.ReadByte();
                        // The file holds only hour and minute, so the date part is today's date
                        // and seconds are zero; an hour above 23 or a minute above 59 throws, and
                        // the catch below handles it.
                        DateTime startTime = new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day, startHour,
                                                  startMinute,
                                                  0);

                        byte endHour = br.ReadByte();
                        byte endMinute = br.ReadByte();
                        DateTime endTime = new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day, endHour,
                                                  endMinute,
                                                  0);

                        string zoneName = ReadString(MAX_NAME_LENGTH, br);

                        // Advances past the Int32 that the writer fills with the zone's 1-based
                        // position, keeping later fields aligned.
                        int phonesEntryString = br.ReadInt32();

                        string firstPhone = ReadString(MAX_PHONE_LENGTH, br);
                        string secondPhone = ReadString(MAX_PHONE_LENGTH, br);

                        int crossIn = br.ReadByte();
                        int crossOut = br.ReadByte();

                        int entryStringLength = br.ReadUInt16();

                        float x = br.ReadSingle();
                        float y = br.ReadSingle();
                        // The file stores the radius times 1000, for example 1500 for a table
                        // radius of 1.5, so this division reverses the writer's scaling.
                        float radius = br.ReadSingle() / 1000;

                        UInt16 pointCounter = br.ReadUInt16();
                        UInt16 fenceWidth = br.ReadUInt16();
                        // A point count of 0 marks a circle, stored as one row holding the center
                        // and radius. For polygons the center and radius just read are not kept,
                        // and only the points are rebuilt.
                        if (pointCounter == 0)
                        {
                            table.Clear();
                            DataRow dr = table.NewRow();
                            dr["Num"] = 0;
                            dr["X"] = x;
                            dr["Y"] = y;
                            dr["Radius"] = radius;
                            table.Rows.Add(dr);
                        }
                        else
                        {
                            table.Clear();
                            float[] x_GPS = new float[pointCounter];
                            float[] y_GPS = new float[pointCounter];

                            // The writer stores every X value first and then every Y value, so the
                            // two loops must stay in this order.
                            for (int j = 0; j < pointCounter; j++)
                            {
                                x_GPS[j] = br.ReadSingle();
                            }
                            for (int j = 0; j < pointCounter; j++)
                            {
                                y_GPS[j] = br.ReadSingle();
                                DataRow dr = table.NewRow();
                                dr["Num"] = j;
                                dr["X"] = x_GPS[j];
                                dr["Y"] = y_GPS[j];
                                dr["Radius"] = 0d;
                                table.Rows.Add(dr);
                            }
                        }
                        // Consumes the entry chars; the writer's entry string is empty, so this
                        // length is 0 and nothing is read.
                        ReadString(entryStringLength, br);

                        // Reads the running Int32 length the writer puts at the end of each
                        // record, so the next record starts at the right offset.
                        int endStringLength = br.ReadInt32();
                        GeoZone geoZone = new GeoZone(zoneName, zoneEnable);
                        geoZone.CrossIn = crossIn;
                        geoZone.CrossOut = crossOut;
                        // The copy gives each zone its own rows; without it, the Clear on the next
                        // zone would empty this zone's table.
                        geoZone.ZoneTable = table.Copy();
                        geoZone.StartTime = startTime;
                        geoZone.EndTime = endTime;
                        geoZone.FirstPhone = firstPhone;
                        geoZone.SecondPhone = secondPhone;
                        geoZone.WeekDays = weekDays;
                        geoZone.FenceWidth = Convert.ToUInt16(fenceWidth);

                        geoZones.Add(geoZone);
                    }
                }
                catch (Exception)
                {
                    // The zones parsed before the failing record are still returned; a truncated
                    // file ends up here through an end-of-stream exception.
                    RtlAwareMessageBox.Show("Unsuccessful trying read GEofenceZones");
                }

                fs.Close();
            }
            return geoZones;
        }

        /// <summary>
        /// Reads count chars with the reader's encoding and removes every '\0', not only trailing
        /// ones, so "AB\0\0" comes back as "AB".
        /// </summary>
        private static string ReadString(int count, BinaryReader br)
        {
            string resultString = string.Empty;

            for (int i = 0; i < count; i++)
            {
                resultString += br.ReadChar();
            }
            return resultString.Replace("\0", string.Empty);
        }

        /// <summary>
        /// Skips null and empty entries and strips every '@' before passing the text to the GeoZone
        /// string constructor.
        /// </summary>
        public static List<GeoZone> ParseGeoZones(string[] zoneStrings)
        {
            List<GeoZone> geoZones = new List<GeoZone>();

            foreach (string zoneString in zoneStrings)
            {
                if (!string.IsNullOrEmpty(zoneString))
                {
                    GeoZone geoZone = new GeoZone(zoneString.Replace("@",string.Empty));

                    geoZones.Add(geoZone);
                }
            }

            return geoZones;
        }

        public static void SaveToFile(List<GeoZone> geoZones, string path)
        {
            int length = 0;
            if(geoZones!=null)
                _logger.DebugFormat("geoZones.Count= {0}", geoZones.Count);
            else
                _logger.DebugFormat("GeoZones not created");
            int zonesCount = geoZones.Count;
            
            _logger.Debug("Trying to create File Stream...");
            FileStream fs = new FileStream(path, FileMode.OpenOrCreate);
            _logger.Debug("Created...");

            _logger.Debug("Trying to create BinaryWriter...");
            BinaryWriter bw = new BinaryWriter(fs);
            _logger.Debug("Created...");

            _logger.Debug("Writing to file ...");
            try
            {
                bw.Write(zonesCount);
                // length is a running total kept across zones: the zone count plus each zone's
                // crossIn, crossOut and entry length. It is written at the end of every record, so
                // with 2 zones and the first having crossIn 1 and crossOut 0, the first record
                // ends with 3.
                length += zonesCount;
                // 1-based position of the current zone, written into its record after the name.
                int entryCounter = 0;
                foreach (GeoZone geoZone in geoZones)
                {
                    float x_center = 0, y_center = 0, radius = 0;
                    UInt16 pointCounter = Convert.ToUInt16(geoZone.ZoneTable.Rows.Count);
                    float[] x_GPS = new float[pointCounter];
                    float[] y_GPS = new float[pointCounter];
                    entryCounter += 1;
                    if (geoZone.IsCircle)
                    {
                        x_center = Convert.ToSingle(geoZone.ZoneTable.Rows[0]["X"].ToString());
                        y_center = Convert.ToSingle(geoZone.ZoneTable.Rows[0]["Y"].ToString());
                        radius = Convert.ToSingle(geoZone.ZoneTable.Rows[0]["Radius"].ToString()) * 1000;
                        // A circle is written with a point count of 0 and no point arrays; the
                        // reader turns it back into a single row from the center and radius.
                        pointCounter = 0;
                    }
                    else
                    {
                        float sum_X = 0;
                        float sum_Y = 0;
                        int z = -1;
                        foreach (DataRow dr in geoZone.ZoneTable.Rows)
                        {
                            z++;
                            float temp_x = Convert.ToSingle(dr["X"]);
                            float temp_y = Convert.ToSingle(dr["Y"]);

                            sum_X += temp_x;
                            sum_Y += temp_y;
                            x_GPS[z] = temp_x;
                            y_GPS[z] = temp_y;
                        }
                        // The center is the plain mean of the points, for example points (10,20)
                        // and (12,22) give (11,21).
                        float avgX = sum_X / geoZone.ZoneTable.Rows.Count;
                        float avgY = sum_Y / geoZone.ZoneTable.Rows.Count;

                        float maxRadius = 0;
                        foreach (DataRow dr in geoZone.ZoneTable.Rows)
                        {
                            float xx = Convert.ToSingle(dr["X"]);
                            float yy = Convert.ToSingle(dr["Y"]);
                            // X is the longitude and Y the latitude: DistHaversine takes the
                            // latitude first.
                            float rad = DistHaversine(yy, xx, avgY, avgX);
                            if (rad > maxRadius)
                                maxRadius = rad;
                        }
                        x_center = avgX;
                        y_center = avgY;
                        // The largest distance from the mean center to any point becomes the
                        // radius, scaled by 1000 as in the circle case so the reader's division
                        // gives it back.
                        radius = maxRadius * 1000;
                    }
                    
                    string entryString = string.Empty;

                    bw.Write(geoZone.ZoneEnable);
                    for (int i = 0; i < 7; i++)
                    {
                        // WeekDays must have at least 7 elements; otherwise the exception stops
                        // the write partway through this record.
                        bw.Write(geoZone.WeekDays[i]);
                    }
                    byte startHour = Convert.ToByte(geoZone.StartTime.Hour);
                    bw.Write(startHour);
                    byte startMinute = Convert.ToByte(geoZone.StartTime.Minute);
                    bw.Write(startMinute);

                    byte endHour = Convert.ToByte(geoZone.EndTime.Hour);
                    bw.Write(endHour);
                    byte endMinute = Convert.ToByte(geoZone.EndTime.Minute);
                    bw.Write(endMinute);

                    string zoneName = geoZone.ZoneName;
                    // Names longer than MAX_NAME_LENGTH are cut to that many chars, and shorter
                    // ones are padded with '\0'.
                    WriteString(zoneName, MAX_NAME_LENGTH, bw);

                    bw.Write(entryCounter);

                    WriteString(geoZone.FirstPhone, MAX_PHONE_LENGTH, bw);
                    WriteString(geoZone.SecondPhone, MAX_PHONE_LENGTH, bw);

                    byte crossIn = Convert.ToByte(geoZone.CrossIn);
                    bw.Write(crossIn);
                    length += crossIn;
                    byte crossOut = Convert.ToByte(geoZone.CrossOut);
                    bw.Write(crossOut);
                    length += crossOut;

                    // entryString is empty at this point, so the written entry length is 0.
                    UInt16 entryLength = Convert.ToUInt16(entryString.Length);
                    bw.Write(entryLength);
                    length += entryLength;

                    bw.Write(x_center);
                    bw.Write(y_center);
                    bw.Write(radius);
                    bw.Write(pointCounter);
                    bw.Write(geoZone.FenceWidth);
                    // Only polygons have a nonzero count here, so only they get the X array and
                    // then the Y array.
                    if(pointCounter>0)
                    {
                        foreach(float x_val in x_GPS)
                        {
                            float temp = (float)x_val;
                            bw.Write(temp);
                        }
                        foreach(float y_val in y_GPS)
                        {
                            float temp = (float)y_val;
                            bw.Write(temp);
                        }
                    }
                   
                    WriteString(entryString, entryLength, bw);

                    bw.Write(length);
                }
            }
            catch (Exception e)
            {
                // The bytes written before the failure stay in the file, and the writer is still
                // closed below.
                _logger.Debug("Failed...");
                _logger.Debug(e.Message);
            }

            bw.Close();
        }

        /// <summary>
        /// Writes exactly maxLength chars: it truncates longer strings, pads shorter ones with
        /// '\0', and writes only padding for null, so the reader can always read a fixed count.
        /// </summary>
        private static void WriteString(string str, int maxLength, BinaryWriter bw)
        {
            for (int i = 0; i < maxLength; i++)
            {
                if (str != null && i < str.Length)
                {
                    bw.Write(str[i]);
                }
                else
                {
                    bw.Write('\0');
                }
            }
        }

        /// <summary>
        /// Takes each point as latitude then longitude, in degrees, and converts them to radians.
        /// The result is the great-circle angle times d, so it is in the same unit as d.
        /// </summary>
        private static float DistHaversine(double lat1, double lon1, double lat2, double lon2)
        {
            lat1 = lat1 * Math.PI / 180.0;
            lat2 = lat2 * Math.PI / 180.0;
            lon1 = lon1 * Math.PI / 180.0;
            lon2 = lon2 * Math.PI / 180.0;

            double dLat = lat2 - lat1;
            double dLon = lon2 - lon1;

            double a = Math.Sin(dLat / 2) * Math.Sin(dLat / 2) + Math.Cos(lat1) * Math.Cos(lat2) *
                       Math.Sin(dLon / 2) * Math.Sin(dLon / 2);
            // c is the central angle in radians, from 0 for identical points up to π for opposite
            // points.
            double c = 2 * Math.Atan2(Math.Sqrt(a), Math.Sqrt(1 - a));

            double d = 6366.707;

            double dist = d * c;

            return Convert.ToSingle(dist);
        }

    }
}
