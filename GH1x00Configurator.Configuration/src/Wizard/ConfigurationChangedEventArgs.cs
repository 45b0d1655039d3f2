using System;
using GH1x00Configurator.Common.Messages;

namespace GH1x00Configurator.Configuration.Wizard
{
    /// <summary>
    /// Contains event data for <see cref="ConfigurationWizard.ConfigurationChanged"/> event.
    /// </summary>
    public class ConfigurationChangedEventArgs : EventArgs
    {
        /// <summary>
        /// The four configurations are set once in the constructor and exposed only through
        /// read-only properties.
        /// </summary>
        private ConfigMessages _prevConfiguration;
        private ConfigMessages _prevConfigurationMain;
        private ConfigMessages _currentConfiguration;
        private ConfigMessages _currentConfigurationMain;

        /// <summary>
        /// Creates a new <see cref="ConfigurationChangedEventArgs"/> object.
        /// </summary>
        /// <param name="prevConfiguration">The previous configuration.</param>
        /// <param name="prevConfigurationMain">The previous configuration of the main ConfigurationWizard tree.</param>
        /// <param name="currentConfiguration">The current configuration.</param>
        /// <param name="currentConfigurationMain">The current configuration of the main ConfigurationWizard tree.</param>
        public ConfigurationChangedEventArgs(ConfigMessages prevConfiguration, ConfigMessages prevConfigurationMain, ConfigMessages currentConfiguration, ConfigMessages currentConfigurationMain)
        {
            _prevConfiguration = prevConfiguration;
            _prevConfigurationMain = prevConfigurationMain;
            _currentConfiguration = currentConfiguration;
            _currentConfigurationMain = currentConfigurationMain;
        }

        /// <summary>
        /// The previous configuration.
        /// </summary>
        public ConfigMessages PrevConfiguration
        {
            get
            {
                return _prevConfiguration;
            }
        }

        /// <summary>
        /// The previous configuration of the main ConfigurationWizard tree.
        /// </summary>
        public ConfigMessages PrevConfigurationMain
        {
            get
            {
                return _prevConfigurationMain;
            }
        }
		
        /// <summary>
        /// The current configuration.
        /// </summary>
        public ConfigMessages CurrentConfiguration
        {
            get
            {
                return _currentConfiguration;
            }
        }

        /// <summary>
        /// The current configuration of the main ConfigurationWizard tree.
        /// </summary>
        public ConfigMessages CurrentConfigurationMain
        {
            get
            {
                return _currentConfigurationMain;
            }
        }
    }
}
