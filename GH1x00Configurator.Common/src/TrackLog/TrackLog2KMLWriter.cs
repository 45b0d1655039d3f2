/*
 * Exports a track log as a KML document. WriteTrackLog writes a shared icon style and folder
 * metadata taken from the header. It then writes one line placemark built from every converted
 * entry that has a usable position, and one point placemark per kept entry with a camera view and
 * extended data. The entries kept in the first pass are buffered in a list, so the point
 * placemarks use exactly the same filtered set. Progress is posted through the AsyncOperation
 * after each point placemark, and the CSV override writes nothing.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using GH1x00Configurator.Common.TrackLog.Data;
using System.IO;
using System.Xml;
using Jalterex.Mapping;
using Jalterex.Gps;
using System.ComponentModel;
using System.Threading;
using System.Globalization;
using System.Drawing;
using GH1x00Configurator.Common.Properties;

namespace GH1x00Configurator.Common.TrackLog
{
    public class TrackLog2KMLWriter : TrackLogWriterBase
    {
        /// <summary>
        /// Camera distance from each point in metres; tilt and heading below are in degrees.
        /// </summary>
        const int defaultRandeValue = 3000;
        const int defaultTiltAngle = 45;
        const int defaultHeadingValue = 0;
        const float defaultIconScale = 0.7f;
        /// <summary>
        /// Id of the single Style element; each point placemark refers to it as "#defaultGHStyle".
        /// </summary>
        const string defaultGHStyle = "defaultGHStyle";
        public TrackLog2KMLWriter()
            : base()
        {
        }

          /// <summary>
          /// Returns true only when both coordinates are NaN or exactly zero, so (0, 51.5) is kept
          /// while (NaN, 0) is dropped.
          /// </summary>
          private bool EntryNotNeeded(LogEntry entry)
        {           
            return (Double.IsNaN(entry.Longitude) || entry.Longitude == 0) && (Double.IsNaN(entry.Latitude) || entry.Latitude == 0);
        }

        protected override void WriteCsvTrackLog(TrackLogHeader header, IEnumerable data, Converter<Object, LogEntry> converter, Stream stream, AsyncOperation asyncOp, SendOrPostCallback reportProgressDelegate, List<string> l)
        {
        }

        protected override void WriteTrackLog(TrackLogHeader header, IEnumerable data, Converter<object, TrackLog.Data.LogEntry> converter, Stream stream, AsyncOperation asyncOp, SendOrPostCallback reportProgressDelegate)
        {
            XmlWriterSettings xws = new XmlWriterSettings();
            xws.Indent = true;
            // CloseOutput keeps its default, so disposing the writer flushes it but leaves the
            // caller's stream open.
            using (XmlWriter writer = XmlWriter.Create(stream, xws))
            {
                // Later elements are written without a namespace argument, so they fall under this
                // default namespace.
                writer.WriteStartElement("kml", "http://earth.google.com/kml/2.2");

                writer.WriteStartElement("Folder");

                // The style is defined once in the Folder; only the point placemarks reference it.
                writer.WriteStartElement("Style");
                writer.WriteStartAttribute("id");
                writer.WriteValue(defaultGHStyle);
                writer.WriteEndAttribute();

                writer.WriteStartElement("IconStyle");

                writer.WriteStartElement("Icon");
                writer.WriteStartElement("scale");
                writer.WriteValue(defaultIconScale);
                writer.WriteEndElement();
                writer.WriteStartElement("href");
                writer.WriteValue("http://maps.google.com/mapfiles/kml/pal2/icon47.png");
                writer.WriteEndElement(); 
                writer.WriteEndElement(); 

                writer.WriteEndElement(); 

                writer.WriteEndElement(); 

                writer.WriteStartElement("name");
                // DateFrom and DateTo use the invariant full date and time format, while Created
                // contributes only its short date in the current culture.
                writer.WriteValue(string.Format(CultureInfo.InvariantCulture, "{0} {1}-{2} ({3})", header.DeviceId, header.DateFrom, header.DateTo, header.Created.ToShortDateString()));
                writer.WriteEndElement(); 

                writer.WriteStartElement("description");
                // "yyy" prints the year with at least three digits, so four-digit years still
                // appear in full.
                writer.WriteValue(string.Format(CultureInfo.InvariantCulture, "{0} - {1}", 
                    header.DateFrom.ToString("yyy.MM.dd HH:mm:ss", CultureInfo.InvariantCulture), 
                    header.DateTo.ToString("yyy.MM.dd HH:mm:ss", CultureInfo.InvariantCulture)));
                writer.WriteEndElement();

                // Visibility 0 and open 0 make the folder start hidden and collapsed in a KML
                // viewer.
                writer.WriteStartElement("visibility");
                writer.WriteValue(0);
                writer.WriteEndElement();

                writer.WriteStartElement("open");
                writer.WriteValue(0);
                writer.WriteEndElement();

                // The first placemark draws the whole track as one polyline and has no styleUrl.
                writer.WriteStartElement("Placemark");
                writer.WriteStartElement("name");
                writer.WriteValue("Full track");
                writer.WriteEndElement();   

                writer.WriteStartElement("LineString");

                // With clampToGround the line follows the terrain, so the heights in the
                // coordinates do not set its placement.
                writer.WriteStartElement("altitudeMode");
                writer.WriteValue("clampToGround");
                writer.WriteEndElement(); 

                writer.WriteStartElement("coordinates");
                // KML wants lon,lat,height triples separated by spaces; lon 13.4, lat 52.5, height
                // 34 appends "13.4,52.5,34 ".
                StringBuilder coordinatesString = new StringBuilder();
                // Kept entries are reused for the point placemarks, so data is enumerated only
                // once.
                List<LogEntry> logEntries = new List<LogEntry>();
                foreach (object item in data)
                {
                    // An item whose conversion or formatting throws is skipped, so it appears
                    // neither in the line nor as a point.
                    try
                    {
                        LogEntry e = converter(item);                        
                        if (!EntryNotNeeded(e))
                        {
                            coordinatesString.AppendFormat(CultureInfo.InvariantCulture, "{0},{1},{2} ",
                            e.Longitude.ToString(CultureInfo.InvariantCulture.NumberFormat),
                            e.Latitude.ToString(CultureInfo.InvariantCulture.NumberFormat),
                            e.Height.ToString(CultureInfo.InvariantCulture.NumberFormat));
                            logEntries.Add(e);
                        }
                    }
                    catch
                    {
                    }
                }
                // The whole string is written as one text node once every item has been read.
                writer.WriteValue(coordinatesString.ToString());
                writer.WriteEndElement();

                // Closes LineString, then the full-track Placemark.
                writer.WriteEndElement(); 

                writer.WriteEndElement();

                int entryCount = 0;
                foreach (LogEntry entry in logEntries)
                {
                    LogEntry e = entry;
                    entryCount++;
                    
                    // The name, description and LookAt/Point position come from this Pushpin,
                    // while ExtendedData below reads the LogEntry fields directly.
                    Pushpin pushpin = TrackLogConverter.PushpinFromLogEntry(e);
                    IGpsLocation point = pushpin.Location;
                    
                    writer.WriteStartElement("Placemark");

                    writer.WriteStartElement("styleUrl");
                    writer.WriteValue("#" + defaultGHStyle);
                    writer.WriteEndElement(); 

                    writer.WriteStartElement("name");
                    writer.WriteValue(pushpin.Title);
                    writer.WriteEndElement(); 

                    writer.WriteStartElement("description");
                    writer.WriteValue(pushpin.Details);
                    writer.WriteEndElement(); 

                    writer.WriteStartElement("LookAt");

                    writer.WriteStartElement("longitude");
                    writer.WriteValue(point.Long.ToString(CultureInfo.InvariantCulture.NumberFormat));
                    writer.WriteEndElement(); 

                    writer.WriteStartElement("latitude");
                    writer.WriteValue(point.Lat.ToString(CultureInfo.InvariantCulture.NumberFormat));
                    writer.WriteEndElement(); 

                    writer.WriteStartElement("range");
                    writer.WriteValue(defaultRandeValue);
                    writer.WriteEndElement(); 

                    writer.WriteStartElement("tilt");
                    writer.WriteValue(defaultTiltAngle);
                    writer.WriteEndElement(); 

                    writer.WriteStartElement("heading");
                    writer.WriteValue(defaultHeadingValue);
                    writer.WriteEndElement();
                     
                    writer.WriteEndElement(); 

                    writer.WriteStartElement("Point");
                    writer.WriteStartElement("coordinates");
                    writer.WriteValue(string.Format(CultureInfo.InvariantCulture, "{0},{1},{2}",  
                        point.Long.ToString(CultureInfo.InvariantCulture.NumberFormat), 
                        point.Lat.ToString(CultureInfo.InvariantCulture.NumberFormat),
                        point.Alt.ToString(CultureInfo.InvariantCulture.NumberFormat)));
                    writer.WriteEndElement(); 
                    writer.WriteEndElement(); 

                    // One Data element per field, labelled with localized resource names, except
                    // for the three DOP values, which use literal names.
                    writer.WriteStartElement("ExtendedData");

                    WriteExtendedData(writer, Resources.Latitude, e.Latitude);
                    WriteExtendedData(writer, Resources.Longitude, e.Longitude);
                    WriteExtendedData(writer, Resources.Height, e.Height);
                    WriteExtendedData(writer, "HDOP", e.HDOP);
                    WriteExtendedData(writer, "VDOP", e.VDOP);
                    WriteExtendedData(writer, "PDOP", e.PDOP);
                    WriteExtendedData(writer, Resources.MapPushpinDetailsAngle, e.Angle);
                    WriteExtendedData(writer, Resources.MapPushpinDetailsSignalQuality, e.SignalQuality);
                    WriteExtendedData(writer, Resources.MapPushpinDetailsSpeed, e.Speed);
                    WriteExtendedData(writer, Resources.MapPushpinDetailsSatellites, e.Satellites);

                    writer.WriteEndElement();
                    writer.WriteEndElement(); 
                    
                    // 25 of 200 locations gives (25 / 200) * 100 = 12.5, which is truncated to 12.
                    int progress = (int)((((float)entryCount) / ((float)header.Locations)) * 100);
                    // Post runs the progress callback on the context that the AsyncOperation
                    // captured.
                    asyncOp.Post(reportProgressDelegate, new ProgressChangedEventArgs(progress, asyncOp.UserSuppliedState));
                    // Sleep(0) gives up the rest of the time slice to other ready threads between
                    // placemarks.
                    Thread.Sleep(0); 
                   
                }
                
                // Closes the Folder, then the kml root.
                writer.WriteEndElement();
                writer.WriteEndElement();
            }
        }

        /// <summary>
        /// Writes a Data element with a name attribute and a value child. WriteValue turns the
        /// boxed number into XML schema text, so doubles are written independently of the current
        /// culture.
        /// </summary>
        private void WriteExtendedData(XmlWriter writer, String dataName, object dataValue)
        {
            writer.WriteStartElement("Data");
            writer.WriteStartAttribute("name");
            writer.WriteValue(dataName);
            writer.WriteEndAttribute();
            writer.WriteStartElement("value");
            writer.WriteValue(dataValue);
            writer.WriteEndElement();
            writer.WriteEndElement();
        }

    }
}
