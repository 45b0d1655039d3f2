using System;

namespace GH1x00Configurator.Configuration
{
    /// <summary>
    /// Carries the new on/off state of geofencing as a whole.
    /// </summary>
    public class GeofenceEnableChangedEventArgs : EventArgs
    {
        private readonly bool _enabled;

        public GeofenceEnableChangedEventArgs(bool enabled)
        {
            _enabled = enabled;
        }

        public bool Enabled
        {
            get { return _enabled; }
        }
    }
}
