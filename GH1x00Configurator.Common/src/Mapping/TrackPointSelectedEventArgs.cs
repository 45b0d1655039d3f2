/*
 * Event data for a selected track point: its longitude and latitude, plus a flag telling the
 * handler whether a distance should be calculated. All three values can still be changed after
 * construction.
 */
using System;
using System.Globalization;

namespace GH1x00Configurator.Common.Mapping
{
    public class TrackPointSelectedEventArgs : EventArgs
    {
        private double latitude;
        private double longitude;
        private bool calcDistance;

        /// <summary>
        /// Longitude comes before latitude in the parameters, so callers must pass them in that
        /// order.
        /// </summary>
        public TrackPointSelectedEventArgs(double longitude, double latitude, bool calcDistance)
        {
            this.longitude = longitude;
            this.latitude = latitude;
            this.calcDistance = calcDistance;
        }

        public bool CalcDistance
        {
            get { return calcDistance; }
            set { calcDistance = value; }
        }

        public double Longitude
        {
            get { return longitude; }
            set { longitude = value; }
        }

        public double Latitude
        {
            get { return latitude; }
            set { latitude = value; }
        }

        public override string ToString()
        {
            // Formats with the current culture, so the decimal separator in the coordinates
            // follows the user's settings.
            return string.Format(CultureInfo.CurrentCulture, "Longitude={0}, Latitude={1}, CalcDistance={2}", Longitude, Latitude, CalcDistance);
        }
    }
}
