using System;
using GH1x00Configurator.Common.Messages;

namespace GH1x00Configurator.Configuration
{
    /// <summary>
    /// One geofence (GEOn): enable flag, zone, latitude, longitude, radius, time limit and the rest of
    /// its parameters. Changing the enable flag raises GeofenceGroupEnableChanged.
    /// </summary>
    public class GeoFenceGroupUserControl : ParamsGroupUserControl
    {
        private byte _number;

        public GeoFenceGroupUserControl()
            : base(ConfigMessageType.GeoFenceConfig, "GEO", "GeoFence", "Enable", "Zone", "Latitude", "Longitude",
                   "Radius", "Time limit", "Parameter 7", "Parameter 8", "Parameter 9")
        {
        }

        public event EventHandler<GeofenceGroupEnableChangedEventArgs> GeofenceGroupEnableChanged;

        /// <summary>
        /// The number shown to the user (1-based).
        /// </summary>
        public byte Number
        {
            get { return _number; }
            set { _number = value; }
        }

        /// <summary>
        /// The number of the GEO message this group edits (0-based).
        /// </summary>
        public int InternalNumber
        {
            get { return MessageNumber; }
            set { MessageNumber = value; }
        }

        protected override void OnValueChanged(int index)
        {
            if (index == 0 && GeofenceGroupEnableChanged != null)
                GeofenceGroupEnableChanged(this, new GeofenceGroupEnableChangedEventArgs(InternalNumber, GetValue(0) == "1"));
        }
    }
}
