/*
 * Inspects track-log XML streams: it detects the format version from the logHeader element, reads
 * the header fields in the way that version needs, and maps a version to a bundled schema.
 * GetHeader calls ResolveTrackLogVersion first and then reads the same stream again from the
 * start, so the stream must be seekable. Version 1 stores the header values as child elements.
 * Version 2 stores them as attributes of logHeader, and takes the log count from a count attribute
 * on a later logs element.
 */
using System;
using System.Globalization;
using System.IO;
using System.Xml;
using System.Xml.Schema;

using GH1x00Configurator.Common.TrackLog.Data;
using GH1x00Configurator.Common.Config;
using GH1x00Configurator.Common.Properties;

namespace GH1x00Configurator.Common.TrackLog
{
    public sealed class TrackLogResolver
    {
        /// <summary>
        /// Private constructor, so the type is used only through its static members.
        /// </summary>
        private TrackLogResolver()
        {
        }

        /// <summary>
        /// Returns null when any step throws or when the detected version is neither 1 nor 2. If no
        /// logHeader element is found, the header keeps the defaults: an empty device id, the
        /// current time for all three dates, and a count of 0.
        /// </summary>
        public static TrackLogHeader GetHeader(Stream stream, DateTimeKind dateTimeKind)
        {
            XmlReader reader = null;
            TrackLogHeader header = null;

            try
            {
                int version = ResolveTrackLogVersion(stream);
                // The version probe has already read the stream, so it is rewound before the
                // second reader starts.
                stream.Position = 0;

                string deviceId = string.Empty;
                DateTime dateCreated = DateTime.Now;
                DateTime dateFrom = DateTime.Now;
                DateTime dateTo = DateTime.Now;
                int logCount = 0;

                reader = XmlReader.Create(stream);
                reader.MoveToContent();

                // MoveToContent stops on the root element; if that is not logHeader, the reader
                // scans forward to find it.
                if (!(reader.NodeType == XmlNodeType.Element && reader.Name == "logHeader"))
                {
                    reader.ReadToFollowing("logHeader");
                }

                if (reader.NodeType == XmlNodeType.Element && reader.Name == "logHeader")
                {
                    switch (version)
                    {
                        case 1:
                            {
                                // Each ReadElementContent call consumes the whole element and
                                // moves to the following node, so the later name checks in the
                                // same pass see that next node. The loop ends at the first end tag
                                // whose name is not logHeader.
                                while (!(reader.NodeType == XmlNodeType.EndElement && reader.Name != "logHeader"))
                                {
                                    if (reader.NodeType == XmlNodeType.Element)
                                    {
                                        if (reader.Name == "deviceId")
                                        {
                                            deviceId = reader.ReadElementContentAsString();
                                        }

                                        if (reader.Name == "created")
                                        {
                                            dateCreated = reader.ReadElementContentAsDateTime();
                                        }

                                        if (reader.Name == "dateFrom")
                                        {
                                            dateFrom = reader.ReadElementContentAsDateTime();
                                        }

                                        if (reader.Name == "dateTo")
                                        {
                                            dateTo = reader.ReadElementContentAsDateTime();
                                        }
                                    }

                                    reader.Read();
                                }

                                break;
                            }

                        case 2:
                            {
                                // MoveToAttribute positions the reader on the attribute, and
                                // ReadAttributeValue steps to its text node, whose Value is read.
                                // All dates in this format are parsed as UTC.
                                reader.MoveToAttribute("deviceId");
                                reader.ReadAttributeValue();
                                deviceId = reader.Value;

                                reader.MoveToAttribute("created");
                                reader.ReadAttributeValue();
                                dateCreated = XmlConvert.ToDateTime(reader.Value, XmlDateTimeSerializationMode.Utc);

                                reader.MoveToAttribute("dateFrom");
                                reader.ReadAttributeValue();
                                dateFrom = XmlConvert.ToDateTime(reader.Value, XmlDateTimeSerializationMode.Utc);

                                reader.MoveToAttribute("dateTo");
                                reader.ReadAttributeValue();
                                dateTo = XmlConvert.ToDateTime(reader.Value, XmlDateTimeSerializationMode.Utc);

                                // Advances node by node to an element named logs; if none exists
                                // before the end of input, logCount stays 0.
                                while (reader.Name != "logs" && !reader.EOF)
                                {
                                    reader.Read();
                                }

                                if (reader.NodeType == XmlNodeType.Element && reader.Name == "logs")
                                {
                                    reader.MoveToAttribute("count");
                                    reader.ReadAttributeValue();
                                    // A count that is not an integer makes ToInt32 throw, and the
                                    // catch below turns the whole result into null.
                                    logCount = XmlConvert.ToInt32(reader.Value);
                                }

                                break;
                            }

                        default:
                            return null;
                    }
                }

                // The local time comes from the configured TimeOffset in hours, not from the
                // system time zone, and the Kind is then relabelled. For example, with an offset
                // of 2, 10:00 becomes 12:00 Local. The DateTime.Now defaults are shifted too when
                // a field was absent.
                if (dateTimeKind == DateTimeKind.Local)
                {
                    dateCreated = dateCreated.AddHours(CommonConfig.Instance.TimeOffset);
                    dateCreated = DateTime.SpecifyKind(dateCreated, DateTimeKind.Local);

                    dateFrom = dateFrom.AddHours(CommonConfig.Instance.TimeOffset);
                    dateFrom = DateTime.SpecifyKind(dateFrom, DateTimeKind.Local);

                    dateTo = dateTo.AddHours(CommonConfig.Instance.TimeOffset);
                    dateTo = DateTime.SpecifyKind(dateTo, DateTimeKind.Local);
                }

                header = new TrackLogHeader(deviceId, dateCreated, dateFrom, dateTo, logCount);

            }
            catch (Exception)
            {
                header = null;
            }
            finally
            {
                if (reader != null)
                {
                    // A reader created from a stream with default settings leaves the stream open,
                    // so the stream can still be rewound below.
                    reader.Close();
                }
            }

            stream.Position = 0;

            return header;
        }

        /// <summary>
        /// Returns the integer version attribute of logHeader, or 1 when that attribute is missing.
        /// It returns -1 when there is no logHeader, when the value is not an integer in the
        /// invariant culture, or when the XML is malformed before the answer is reached. For
        /// example, version="2" gives 2 and version="x" gives -1.
        /// </summary>
        public static int ResolveTrackLogVersion(Stream stream)
        {
            int version = -1;
            XmlReader reader = XmlReader.Create(stream);

            try
            {
                reader.MoveToContent();

                if ((reader.NodeType == XmlNodeType.Element && reader.Name == "logHeader") || (reader.ReadToFollowing("logHeader")))
                {
                    if (reader.MoveToAttribute("version"))
                    {
                        if (!int.TryParse(reader.Value, NumberStyles.Integer, CultureInfo.InvariantCulture, out version))
                        {
                            version = -1;
                        }
                    }
                    else
                    {
                        version = 1;
                    }
                }
            }
            catch (XmlException)
            {
            }

            // Rewinding here lets the caller read the stream again from the start.
            reader.Close();
            stream.Position = 0;

            return version;
        }

        public static XmlSchema ResolveXmlSchema(int version)
        {
            string schemaSource = ResolveSchemaXml(version);

            if (!string.IsNullOrEmpty(schemaSource))
            {
                // Passing no validation handler makes XmlSchema.Read throw if the schema text has
                // errors.
                XmlSchema schema = XmlSchema.Read(new StringReader(schemaSource), null);
                return schema;
            }
            // Any version without schema text gives null.
            return null;
        }

        public static string ResolveSchemaXml(int version)
        {
            // Versions 1 and 2 map to resource strings that hold schema XML. Any other value,
            // including -1 from a failed detection, gives null.
            switch (version)
            {
                case 1:
                    return Resources.TrackLog;

                case 2:
                    return Resources.TrackLog2;

                default:
                    return null;
            }
        }
    }
}
