/*
 * Carries a geofence group number and its new enabled state as event data, both set once by the
 * constructor and exposed only through read-only properties.
 */
using System;

namespace GH1x00Configurator.Configuration
{
    public class GeofenceGroupEnableChangedEventArgs : EventArgs
    {
        /// <summary>
        /// Written only in the constructor.
        /// </summary>
        private int _geofenceGroupNum;
        private bool _enabled;

        public GeofenceGroupEnableChangedEventArgs(int geofenceGroupNum, bool enabled)
        {
            _geofenceGroupNum = geofenceGroupNum;
            _enabled = enabled;
        }

        public int GeofenceGroupNum
        {
            get
            {
                return _geofenceGroupNum;
            }
        }

        public bool Enabled
        {
            get
            {
                return _enabled;
            }
        }
    }
}
