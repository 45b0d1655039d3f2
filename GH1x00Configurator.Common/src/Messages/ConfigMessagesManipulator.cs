/*
 * Saves and loads a whole device configuration set as an XML Configurations element through
 * IXmlSerializable. It holds numbered configurations in a dictionary, plus SMS template, geozone
 * and request collections, each a ConfigMessages that reads and writes its own content. ReadXml
 * loads the element into an XmlDocument, checks the root name, records the saved configurator
 * version and fills the collections section by section, wrapping section failures in
 * ConfigMessageException. WriteXml writes the running assembly's version, a device id taken from
 * configuration -1, every numbered configuration and then the three fixed sections.
 */
namespace GH1x00Configurator.Common.Messages
{
    using System;
    using System.Collections.Generic;
    using System.Reflection;
    using System.Xml;
    using System.Xml.Schema;
    using System.Xml.Serialization;

    [XmlRoot("Configurations")]
    public class ConfigMessagesManipulator : IXmlSerializable
    {
        private Version _version;

        /// <summary>
        /// The passed collections are stored by reference, so later changes made by the caller are
        /// seen here.
        /// </summary>
        public ConfigMessagesManipulator(
            IDictionary<int, ConfigMessages> configurations,
            ConfigMessages smsTemplates,
            ConfigMessages gZones,
            ConfigMessages rqstConfiguration)
        {
            this.Configurations = configurations;
            this.SmsTemplates = smsTemplates;
            this.GeoZones = gZones;
            this.Requests = rqstConfiguration;
        }

        public ConfigMessagesManipulator()
        {
            this.Configurations = new Dictionary<int, ConfigMessages>();
            this.SmsTemplates = new ConfigMessages();
            this.GeoZones = new ConfigMessages();
            this.Requests = new ConfigMessages();
        }

        public IDictionary<int, ConfigMessages> Configurations { get; private set; }

        public ConfigMessages SmsTemplates { get; private set; }

        public ConfigMessages GeoZones { get; private set; }

        public ConfigMessages Requests { get; private set; }

        /// <summary>
        /// Until ReadXml finds a configuratorVersion attribute, this reports the running assembly's
        /// version; once one is found, it reports the version the file was saved with.
        /// </summary>
        public System.Version Version
        {
            get
            {
                if (_version == null)
                {
                    return Assembly.GetExecutingAssembly().GetName().Version;
                }

                return _version;
            }
        }

        private string DeviceId
        {
            get
            {
                // If configuration -1 exists and contains a Main message, the value of that
                // message's parameter at index 5 is returned. A missing key or a missing message
                // gives an empty string.
                if (Configurations.ContainsKey(-1))
                {
                    var mainConfigMsg = Configurations[-1].FindFirstByType(ConfigMessageType.Main);
                    if (mainConfigMsg != null)
                    {
                        return mainConfigMsg.Parameters[5].Value;
                    }
                }

                return string.Empty;
            }
        }

        XmlSchema IXmlSerializable.GetSchema()
        {
            return null;
        }

        void IXmlSerializable.ReadXml(XmlReader reader)
        {
            // read the configurations configs
            this.Configurations.Clear();
            
            XmlDocument doc = new XmlDocument();
            // With no resolver set, external references in the document are not fetched while it
            // loads.
            doc.XmlResolver = null;

            try
            {
                doc.Load(reader);
            }
            catch (XmlException e)
            {
                throw new ConfigMessageException("While loading configurations file.", e);
            }


            // A well-formed file with any other root element is rejected before anything else is
            // read.
            if (doc.DocumentElement.Name != "Configurations")
            {
                throw new ConfigMessageException("Not configurations file.");
            }

            XmlAttribute versionAttribute = doc.DocumentElement.Attributes["configuratorVersion"];
            if (versionAttribute != null)
            {
                // The Version constructor throws for text that is not a version string, and
                // because this call sits outside any try, that exception passes through unwrapped.
                this._version = new Version(versionAttribute.Value);
            }

            XmlAttribute devideIdAttribute = doc.DocumentElement.Attributes["DeviceId"];
            string deviceId;
            if (devideIdAttribute != null)
            {
                deviceId = devideIdAttribute.Value;
            }

            // Children are matched by exact element name, and elements with any other name are
            // skipped.
            foreach (XmlNode node in doc.DocumentElement.ChildNodes)
            {
                // configutations
                if (node.Name == "Configuration")
                {
                    try
                    {
                        // A missing number attribute, a non-numeric value, a content error and a
                        // duplicate number all reach the catch below and are reported with the
                        // same message.
                        int configuationKey = Convert.ToInt32(node.Attributes["number"].Value);

                        ConfigMessages messages = new ConfigMessages();
                        messages.ReadContent(node.ChildNodes);

                        this.Configurations.Add(configuationKey, messages);
                    }
                    catch
                    {
                        throw new ConfigMessageException("Not supported configurations file's version.");
                    }
                }

                // GSM templates
                if (node.Name == "SMSTemplates")
                {
                    try
                    {      
                        ConfigMessages messages = new ConfigMessages();
                        messages.ReadContent(node.ChildNodes);

                        // Only Configurations was cleared at the start of ReadXml, so this
                        // collection is not emptied before the read result is added.
                        this.SmsTemplates.Add(messages);
                    }
                    catch
                    {
                        throw new ConfigMessageException("Invalid SMS templates!");
                    }
                }

                // geofences
                if (node.Name == "GEOZONES")
                {
                    try
                    {
                        ConfigMessages messages = new ConfigMessages();
                        messages.ReadContent(node.ChildNodes);

                        this.GeoZones.Add(messages);
                    }
                    catch
                    {
                        throw new ConfigMessageException("Invalid GEOZONES!");
                    }
                }

                // requests
                if (node.Name == "REQUESTS")
                {
                    try
                    {
                        ConfigMessages messages = new ConfigMessages();
                        messages.ReadContent(node.ChildNodes);

                        this.Requests.Add(messages);
                    }
                    catch
                    {
                        throw new ConfigMessageException("Invalid REQUESTS!");
                    }
                }
            }
        }

        void IXmlSerializable.WriteXml(XmlWriter writer)
        {
            // The version written always comes from the running assembly, never from a version
            // read earlier from a file.
            writer.WriteAttributeString("configuratorVersion", Assembly.GetExecutingAssembly().GetName().Version.ToString());
            writer.WriteAttributeString("DeviceId", this.DeviceId);

            // bundle up
            foreach (int confKey in this.Configurations.Keys)
            {
                writer.WriteStartElement("Configuration");
                writer.WriteAttributeString("number", confKey.ToString());

                this.Configurations[confKey].WriteContent(writer);

                writer.WriteEndElement();
            }

            // The three fixed sections are written even when they are empty, so ReadXml finds each
            // of them on a round trip.
            writer.WriteStartElement("SMSTemplates");
            this.SmsTemplates.WriteContent(writer);
            writer.WriteEndElement();

            writer.WriteStartElement("GEOZONES");
            this.GeoZones.WriteContent(writer);
            writer.WriteEndElement();

            writer.WriteStartElement("REQUESTS");
            this.Requests.WriteContent(writer);
            writer.WriteEndElement();
        }
    }
}
