using System;

namespace GH1x00Configurator.Configuration
{
    /// <summary>
    /// Names the config control now shown; it may be null when a container has no active page.
    /// </summary>
    public class ConfigControlChangedEventArgs : EventArgs
    {
        private readonly IConfigControl _configControl;

        public ConfigControlChangedEventArgs(IConfigControl configControl)
        {
            _configControl = configControl;
        }

        public IConfigControl ConfigControl
        {
            get { return _configControl; }
        }
    }
}
