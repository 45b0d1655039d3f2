/*
 * Serializes a track log as indented XML onto a caller-supplied stream: first a logHeader element
 * with the device id, UTC creation and range dates and version "2", then a logs element with one
 * logEntry per item of the data sequence. Each item passes through the supplied converter to
 * become a LogEntry, and after every entry a percentage is posted through the AsyncOperation to
 * the progress callback. The CSV override writes nothing.
 */
using System;
using System.Collections.Generic;
using GH1x00Configurator.Common.TrackLog.Data;
using System.IO;
using System.ComponentModel;
using System.Threading;
using System.Collections;
using System.Xml;
using Jalterex.Logging;

namespace GH1x00Configurator.Common.TrackLog
{
    public class TrackLogWriter : TrackLogWriterBase
    {
        #region fields

        ILog _logger = LogManager.GetLogger();

        #endregion

        #region Constructor

        public TrackLogWriter()
        { }

        #endregion

        #region Overrided methods

        protected override void WriteTrackLog(
            TrackLogHeader header,
            IEnumerable data,
            Converter<object, LogEntry> converter,
            Stream stream,
            AsyncOperation asyncOp,
            SendOrPostCallback reportProgressDelegate)
        {
            XmlWriterSettings s = new XmlWriterSettings();
            s.Indent = true;
            // With CloseOutput left at its default of false, the w.Close call at the end flushes
            // the writer but leaves the caller's stream open.
            XmlWriter w = XmlWriter.Create(stream, s);

            w.WriteStartElement("trackLog");
            w.WriteStartElement("logHeader");
            w.WriteAttributeString("deviceId", header.DeviceId);
            // All dates go out through XmlDateTimeSerializationMode.Utc, so readers get a single
            // time zone, whatever the DateTimeKind of each value.
            w.WriteAttributeString("created", XmlConvert.ToString(header.Created, XmlDateTimeSerializationMode.Utc));
            w.WriteAttributeString("dateFrom", XmlConvert.ToString(header.DateFrom, XmlDateTimeSerializationMode.Utc));
            w.WriteAttributeString("dateTo", XmlConvert.ToString(header.DateTo, XmlDateTimeSerializationMode.Utc));
            w.WriteAttributeString("version", "2");
            w.WriteEndElement();

            w.WriteStartElement("logs");
            // The count comes from header.Locations, not from counting data, and the same number
            // is the progress denominator below.
            w.WriteAttributeString("count", XmlConvert.ToString(header.Locations));
           
            int counter = 0;
            // Data is untyped; the converter maps each element to a LogEntry, so this writer
            // accepts any source sequence.
            foreach (object o in data)
            {
                counter++;
                LogEntry log = converter(o);
                w.WriteStartElement("logEntry");
                // Attribute names are short codes: y latitude, x longitude, h height, a angle, s
                // speed; cell, opc and exData are written as the strings they hold.
                w.WriteAttributeString("dt", XmlConvert.ToString(log.Date, XmlDateTimeSerializationMode.Utc));
                w.WriteAttributeString("y", XmlConvert.ToString(log.Latitude));
                w.WriteAttributeString("x", XmlConvert.ToString(log.Longitude));
                w.WriteAttributeString("h", XmlConvert.ToString(log.Height));
                w.WriteAttributeString("a", XmlConvert.ToString(log.Angle));
                w.WriteAttributeString("s", XmlConvert.ToString(log.Speed));
                w.WriteAttributeString("sat", XmlConvert.ToString(log.Satellites));
                w.WriteAttributeString("cell", log.CellId);
                w.WriteAttributeString("sigq", XmlConvert.ToString(log.SignalQuality));
                w.WriteAttributeString("opc", log.OpCode);
                w.WriteAttributeString("hdop", XmlConvert.ToString(log.HDOP));
                w.WriteAttributeString("vdop", XmlConvert.ToString(log.VDOP));
                w.WriteAttributeString("pdop", XmlConvert.ToString(log.PDOP));
                w.WriteAttributeString("exData", log.ExtraData);
                w.WriteEndElement();

                // Float math avoids integer division: entry 3 of 12 gives (3/12)*100 = 25, where
                // int division would give 0 until the last entry.
                int progress = (int)(((float)counter / (float)header.Locations) * 100);
                // Post hands the report to the context the AsyncOperation captured, so
                // reportProgressDelegate runs there, not on this writing thread.
                asyncOp.Post(reportProgressDelegate, new ProgressChangedEventArgs(progress, asyncOp.UserSuppliedState));
                // Sleep(0) gives the rest of the time slice to other ready threads between
                // entries.
                Thread.Sleep(0);
            }
            // These close logs and then trackLog, in reverse order of opening.
            w.WriteEndElement();
            w.WriteEndElement();
            w.Close();
        }

        protected override void WriteCsvTrackLog(
           TrackLogHeader header,
           IEnumerable data,
           Converter<object, LogEntry> converter,
           Stream stream,
           AsyncOperation asyncOp,
           SendOrPostCallback reportProgressDelegate,
           List<string> headerCsvFile)
        {
        }

        #endregion
    }
}
