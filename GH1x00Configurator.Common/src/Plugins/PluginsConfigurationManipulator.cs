/*
 * Prepares XML reader settings that validate against PluginsConfigurations.xsd in the application
 * base directory and report warnings. It also prepares writer settings that indent output and
 * entitize newlines. ReadFile looks for config1.xml in the same directory and returns null when
 * that file does not exist.
 */
using System;
using System.IO;
using System.Xml;

namespace GH1x00Configurator.Common.Plugins
{
    public class PluginsConfigurationManipulator
    {
        public static string Schema
        {
            get { return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "PluginsConfigurations.xsd"); }
        }

        private XmlReaderSettings xmlReaderSettings;
        private XmlWriterSettings xmlWriterSettings;

        public PluginsConfigurationManipulator()
        {
            xmlReaderSettings = new XmlReaderSettings();
            // The schema file is loaded here, so a missing or invalid xsd makes the constructor
            // throw; null takes the namespace from the schema itself.
            xmlReaderSettings.Schemas.Add(null, Schema);
            xmlReaderSettings.ValidationType = ValidationType.Schema;
            // The OR keeps the default validation flags and adds warning reporting.
            xmlReaderSettings.ValidationFlags |= System.Xml.Schema.XmlSchemaValidationFlags.ReportValidationWarnings;

            xmlWriterSettings = new XmlWriterSettings();
            xmlWriterSettings.NewLineHandling = NewLineHandling.Entitize;
            xmlWriterSettings.Indent = true;
        }

        public PluginsConfigurations ReadFile()
        {
            string path = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "config1.xml");
            if (!File.Exists(path))
                return null;
            PluginsConfigurations configurations = new PluginsConfigurations();
            using (Stream inStream = new FileStream(path, FileMode.Open, FileAccess.Read))
            {
                using (XmlReader xmlReader = XmlReader.Create(inStream, xmlReaderSettings))
                {
                }
            }

            return configurations;

        }

        public void WriteFile(PluginsConfigurations configuration, string filename)
        {
        }


    }
}
