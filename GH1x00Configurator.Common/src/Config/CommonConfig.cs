/*
 * Exposes user-scoped application settings through one shared CommonConfig instance. Each property
 * reads and writes a named slot of the TAppSettingsBase indexer, and most substitute a computed
 * default when the slot is empty. The directory and time-offset getters fall back to the desktop
 * folder and the current local UTC offset, while the two flags rely on a declared default of true.
 * SMS parameter settings are stored as an XML-serialised SmsParameterCollection; when the stored
 * collection is empty, its getter fills it with a built-in list of SmsParameter entries, each
 * pairing an id with a label and a value placeholder.
 */
using System;
using System.Xml;
using System.Collections;
using System.Collections.Generic;
using System.Configuration;
using System.Reflection;
using System.Xml.Serialization;
using System.Xml.Schema;
using Jalterex.Configuration;
using Jalterex.Logging;

namespace GH1x00Configurator.Common.Config
{
    public class CommonConfig : TAppSettingsBase
    {
        private static readonly ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
        /// <summary>
        /// Created once during type initialisation and handed out by Instance, so every caller
        /// reads and writes the same settings values.
        /// </summary>
        static CommonConfig _instance = new CommonConfig();
        
        public static CommonConfig Instance
        {
            get
            {
                return _instance;
            }
        }

        [UserScopedSetting]
        public double TimeOffset
        {
            get
            {
                // With no stored value, the offset is worked out on each read from the local time
                // zone at that moment and is never written back, e.g. 2.0 at UTC+2 or 5.5 at
                // UTC+5:30. A stored value must be a boxed double for the cast to succeed.
                return this["TimeOffset"] == null
                         ? System.TimeZone.CurrentTimeZone.GetUtcOffset(DateTime.Now).TotalHours
                         : (double)this["TimeOffset"];
            }

            set
            {
                this["TimeOffset"] = value;
            }
        }

        [UserScopedSetting]
        public string ConfigLoadDirectory
        {
            get
            {
                // A null or empty stored path yields the current user's desktop folder, so
                // assigning an empty string restores that default; the getter returns the fallback
                // without storing it.
                return string.IsNullOrEmpty((string)this["ConfigLoadDirectory"])
                         ? Environment.GetFolderPath(Environment.SpecialFolder.Desktop)
                         : (string)this["ConfigLoadDirectory"];
            }

            set
            {
                this["ConfigLoadDirectory"] = value;
            }
        }

        [UserScopedSetting]
        public string ConfigSaveDirectory
        {
            get
            {
                // Same desktop fallback as the load directory, kept as a separate setting so
                // loading and saving can point at different folders.
                return string.IsNullOrEmpty((string)this["ConfigSaveDirectory"])
                         ? Environment.GetFolderPath(Environment.SpecialFolder.Desktop)
                         : (string)this["ConfigSaveDirectory"];
            }

            set
            {
                this["ConfigSaveDirectory"] = value;
            }
        }

        [UserScopedSetting]
        public string TrackLogsDirectory
        {
            get
            {
                // Same null-or-empty rule: the desktop path is returned until a non-empty path is
                // assigned.
                return string.IsNullOrEmpty((string)this["TrackLogsDirectory"])
                         ? Environment.GetFolderPath(Environment.SpecialFolder.Desktop)
                         : (string)this["TrackLogsDirectory"];
            }

            set
            {
                this["TrackLogsDirectory"] = value;
            }
        }


        [UserScopedSetting()]
        [DefaultSettingValue("true")]
        public bool ShowWizardWhenDeviceConnected
        {
            get
            {
                // The cast relies on the declared default of true being supplied when nothing was
                // saved, and on the stored value being a bool.
                return (bool)this["ShowWizardWhenDeviceConnected"];
            }
            set
            {
                this["ShowWizardWhenDeviceConnected"] = value;
            }
        }

        [UserScopedSetting()]
        [DefaultSettingValue("true")]
        public bool ShowAdvancedConfigurationWarning
        {
            get
            {
                return (bool)this["ShowAdvancedConfigurationWarning"];
            }
            set
            {
                this["ShowAdvancedConfigurationWarning"] = value;
            }
        }

        [UserScopedSetting()]
        [SettingsSerializeAs(SettingsSerializeAs.Xml)]
        [DefaultSettingValue("")]
        public SmsParameterCollection SmsParameterSettings
        {
            get
            {
                // No setter is exposed, so callers change the returned collection itself. A stored
                // but empty collection is filled in place with the built-in entries on read; a
                // null stored value is returned as null without filling.
                if (this["SmsParameterSettings"] != null &&
                    ((SmsParameterCollection)this["SmsParameterSettings"]).Count == 0)
                    ((SmsParameterCollection)this["SmsParameterSettings"]).Fill();
                return (SmsParameterCollection)this["SmsParameterSettings"];
            }
        }

        /// <summary>
        /// Ordered list of SmsParameter entries, enumerated in insertion order and looked up by id.
        /// It is serialised as a root element named after the class, holding one child element per
        /// entry.
        /// </summary>
        public class SmsParameterCollection : IEnumerable, IXmlSerializable
        {
            List<SmsParameter> innerList = new List<SmsParameter>();

            public int Count
            {
                get { return innerList.Count; }
            }

            /// <summary>
            /// Looks up by the entry's id, not by position, and returns null when no entry has that
            /// id. Ids are not contiguous, so after Fill this[24] is null while this[25] is the
            /// Curr_File entry.
            /// </summary>
            public SmsParameter this[int paramId]
            {
                get
                {
                    return innerList.Find(delegate(SmsParameter parameter)
                                          {
                                              return parameter.id == paramId;
                                          });
                }
            }

            /// <summary>
            /// Replaces any contents with the built-in entries, whose list order differs from id
            /// order in places (72 comes before 42). Each entry's initial Format is its label
            /// followed by its placeholder, e.g. id 1 gets "Id:&lt;id&gt;" and id 29 gets
            /// "N&lt;sms_id&gt;".
            /// </summary>
            internal void Fill()
            {
                innerList.Clear();
                innerList.Add(new SmsParameter(1, "Id:", "<id>"));
                innerList.Add(new SmsParameter(2, "Version:", "<version>"));
                innerList.Add(new SmsParameter(3, "Imei:", "<imei>"));
                innerList.Add(new SmsParameter(4, "Sim_Id:", "<sim_id>"));
                innerList.Add(new SmsParameter(5, "Time:", "<time>"));
                innerList.Add(new SmsParameter(6, "Time_Local:", "<local_time>"));
                innerList.Add(new SmsParameter(7, "Time_Zone:", "<time_zone>"));
                innerList.Add(new SmsParameter(8, "Bat_Status:", "<bat_status>"));
                innerList.Add(new SmsParameter(9, "Bat_Lvl:", "<bat_level>"));
                innerList.Add(new SmsParameter(10, "Op:", "<operator>"));
                innerList.Add(new SmsParameter(11, "Loc_Area:", "<loc_area>"));
                innerList.Add(new SmsParameter(12, "Cell_Id:", "<cell_id>"));
                innerList.Add(new SmsParameter(13, "Sig_Lvl:", "<signal_level>"));
                innerList.Add(new SmsParameter(14, "Fix_Lat:", "<fix_lat>"));
                innerList.Add(new SmsParameter(15, "Fix_Lon:", "<fix_lon>"));
                innerList.Add(new SmsParameter(16, "Fix_Alt:", "<fix_alt>"));
                innerList.Add(new SmsParameter(17, "Fix_Angle:", "<fix_angle>"));
                innerList.Add(new SmsParameter(18, "Fix_Speed:", "<fix_speed>"));
                innerList.Add(new SmsParameter(19, "Fix_Sat:", "<fix_satellites>"));
                innerList.Add(new SmsParameter(20, "Hdop:", "<h_dop>"));
                innerList.Add(new SmsParameter(21, "Vdop:", "<v_dop>"));
                innerList.Add(new SmsParameter(22, "Pdop:", "<p_dop>"));
                innerList.Add(new SmsParameter(23, "Up_time:", "<up_time>"));
                innerList.Add(new SmsParameter(25, "Curr_File:", "<current_file>"));

                innerList.Add(new SmsParameter(26, "GEO:", "<geo>"));
                innerList.Add(new SmsParameter(28, "Pwr_Ext:", "<power_ext>"));
                innerList.Add(new SmsParameter(29, "N", "<sms_id>"));
                innerList.Add(new SmsParameter(35, "AlarmOn:", "<alarm_on>"));
                innerList.Add(new SmsParameter(36, "AlarmOff:", "<alarm_off>"));
                innerList.Add(new SmsParameter(37, "KeyId:", "<key_id>"));
                innerList.Add(new SmsParameter(38, "GEO_Cross:", "<geo_cross>"));
                innerList.Add(new SmsParameter(39, "GEO_Id:", "<geo_id>"));
                innerList.Add(new SmsParameter(40, "GEO_Name:", "<geo_name>"));
                innerList.Add(new SmsParameter(72, "Bat_temp:", "<tbat>"));

                innerList.Add(new SmsParameter(42, "Fix time:", "<fix_time>"));
                innerList.Add(new SmsParameter(43, "Fix local time:", "<fix_local_time>"));
            }

            IEnumerator IEnumerable.GetEnumerator()
            {
                return innerList.GetEnumerator();
            }

            #region IXmlSerializable Members

            XmlSchema IXmlSerializable.GetSchema()
            {
                return null;
            }

            void IXmlSerializable.ReadXml(XmlReader reader)
            {
                // Existing entries are dropped first, so the result holds only what the XML
                // contains.
                innerList.Clear();

                XmlDocument xdoc = new XmlDocument();
                xdoc.Load(reader);

                // The root element must be named SmsParameterCollection; any other name raises an
                // exception and leaves the collection empty.
                if (xdoc.DocumentElement.Name != this.GetType().Name)
                    throw new Exception(string.Format("Error while reading {0} from xml.", this.GetType().Name));

                XmlSerializer serializer = new XmlSerializer(typeof(SmsParameter));

                foreach (XmlNode childNode in xdoc.DocumentElement.ChildNodes)
                {
                    // Each child node goes through an SmsParameter serializer, whose ReadXml
                    // rejects an element not named SmsParameter; the as cast adds null if the
                    // result is not an SmsParameter.
                    innerList.Add(serializer.Deserialize(new XmlNodeReader(childNode)) as SmsParameter);
                }
            }

            void IXmlSerializable.WriteXml(XmlWriter writer)
            {
                // Each entry is written in list order as its own SmsParameter element, inside the
                // collection element supplied by the caller.
                XmlSerializer serializer = new XmlSerializer(typeof(SmsParameter));

                foreach (SmsParameter parameter in innerList)
                {
                    serializer.Serialize(writer, parameter);
                }
            }
            #endregion
        }

        /// <summary>
        /// One SMS field: its id, the label it starts with, the placeholder for its value and the
        /// current Format text, all written as XML attributes by WriteXml.
        /// </summary>
        [Serializable]
        public class SmsParameter : IXmlSerializable
        {
            [XmlAttribute]
            internal int id;

            string defaultFormat;
            string valuePlaceholder;
            string format;

            /// <summary>
            /// Leaves every field unset; ReadXml fills them afterwards.
            /// </summary>
            internal SmsParameter()
            {

            }

            internal SmsParameter(int id, string defaultFormat, string valuePlaceholder)
            {
                this.id = id;
                // Format starts as label plus placeholder and can later be changed on its own,
                // while DefaultFormat and ValuePlaceholder keep the originals.
                this.format = defaultFormat + valuePlaceholder;
                this.defaultFormat = defaultFormat;
                this.valuePlaceholder = valuePlaceholder;
            }

            [XmlAttribute]
            public string DefaultFormat
            {
                get
                {
                    return defaultFormat;
                }

                set
                {
                    defaultFormat = value;
                }
            }

            [XmlAttribute]
            public string ValuePlaceholder
            {
                get
                {
                    return valuePlaceholder;
                }

                set
                {
                    valuePlaceholder = value;
                }
            }

            [XmlAttribute]
            public string Format
            {
                get
                {
                    return format;
                }

                set
                {
                    format = value;
                }
            }

            #region IXmlSerializable Members
            XmlSchema IXmlSerializable.GetSchema()
            {
                return null;
            }

            void IXmlSerializable.ReadXml(XmlReader reader)
            {
                // The reader must be positioned on an element named SmsParameter, as written by
                // WriteXml.
                if (reader.Name != this.GetType().Name)
                    throw new Exception(string.Format("Error while reading {0} from xml.", this.GetType().Name));

                id = XmlConvert.ToInt32(reader.GetAttribute("Id"));
                // Attribute names match those WriteXml emits; an absent string attribute leaves
                // its field null.
                defaultFormat = reader.GetAttribute("DefaultFormat");
                valuePlaceholder = reader.GetAttribute("ValuePlaceholder");
                format = reader.GetAttribute("Format");
            }

            void IXmlSerializable.WriteXml(XmlWriter writer)
            {
                // The id goes through XmlConvert, so it is written and read back independently of
                // the current culture.
                writer.WriteAttributeString("Id", XmlConvert.ToString(id));
                writer.WriteAttributeString("DefaultFormat", defaultFormat);
                writer.WriteAttributeString("ValuePlaceholder", valuePlaceholder);
                writer.WriteAttributeString("Format", format);
            }
            #endregion
        }
    }
}
