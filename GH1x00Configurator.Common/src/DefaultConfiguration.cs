/*
 * Builds ConfigMessages objects by XML-deserializing the embedded default_config resource. Both
 * properties read that same resource. Every get parses it again, so each call returns a new,
 * separate object, and a caller may change its copy without affecting later reads.
 */
using System.IO;
using System.Xml.Serialization;

using GH1x00Configurator.Common.Messages;
using GH1x00Configurator.Common.Properties;

namespace GH1x00Configurator.Common
{
    public static class DefaultConfiguration
    {
        static public ConfigMessages DefaultConfigurationLocal
        {
            get
            {
                ConfigMessages config = null;
                // A malformed resource makes Deserialize throw, and the exception reaches the
                // caller. The using block still disposes the stream.
                using (Stream st = new MemoryStream(Resources.default_config))
                {
                    XmlSerializer serializer = new XmlSerializer(typeof(ConfigMessages));
                    config = (ConfigMessages)serializer.Deserialize(st);
                }

                return config;
            }
        }

        static public ConfigMessages DefaultMainConfigurationLocal
        {
            get
            {
                ConfigMessages config = null;
                using (Stream st = new MemoryStream(Resources.default_config))
                {
                    XmlSerializer serializer = new XmlSerializer(typeof(ConfigMessages));
                    config = (ConfigMessages)serializer.Deserialize(st);
                }

                return config;
            }
        }
    }
}
