using GH1x00Configurator.Common.Messages;

namespace GH1x00Configurator.GPS.Protocol.Messages
{
    /// <summary>
    /// One configuration section read from the device.
    /// </summary>
    public class DefaultConfigResponseMessage : IConfigResponseMessage
    {
        private readonly ConfigMessage _configMessage;

        /// <summary>
        /// The message is stored as given. Null is not rejected, so ConfigurationMessage can return
        /// null.
        /// </summary>
        public DefaultConfigResponseMessage(ConfigMessage configMessage)
        {
            _configMessage = configMessage;
        }

        public ConfigMessage ConfigurationMessage
        {
            get { return _configMessage; }
        }
    }
}
