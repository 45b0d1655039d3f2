namespace Jalterex.Globalization
{
    /// <summary>
    /// Converts values kept in metric units (km, km/h, m) to the units of the chosen measurement
    /// system and back, and names those units.
    /// </summary>
    public class DisplayUnitsConverter
    {
        private const double KmPerMile = 1.609344;
        private const double MetresPerFoot = 0.3048;

        private readonly MeasurementSystem measurementSystem;

        public DisplayUnitsConverter(MeasurementSystem measurementSystem)
        {
            this.measurementSystem = measurementSystem;
        }

        private bool IsImperial
        {
            get { return measurementSystem == MeasurementSystem.Imperial; }
        }

        /// <summary>
        /// Name of the distance unit: km or mi.
        /// </summary>
        public string DistanceUnits
        {
            get { return IsImperial ? "mi" : "km"; }
        }

        /// <summary>
        /// Name of the speed unit: km/h or mph.
        /// </summary>
        public string SpeedUnits
        {
            get { return IsImperial ? "mph" : "km/h"; }
        }

        /// <summary>
        /// Kilometres (or km/h) to the display distance (or speed) unit.
        /// </summary>
        public double DisplayUnitsFromKm(double km)
        {
            return IsImperial ? km / KmPerMile : km;
        }

        /// <summary>
        /// Display distance (or speed) unit back to kilometres (or km/h).
        /// </summary>
        public double KmFromDisplayUnits(double value)
        {
            return IsImperial ? value * KmPerMile : value;
        }

        /// <summary>
        /// Fills the {0} slot of the format with the speed unit name.
        /// </summary>
        public string FormatSpeedUnits(string format)
        {
            return string.Format(format, SpeedUnits);
        }

        /// <summary>
        /// Name of the display unit for a value kept in the given metric unit. Units this
        /// converter does not convert are returned as given.
        /// </summary>
        public string DisplayLocalizedUnitsStringFromMetricUnitsString(string metricUnits)
        {
            if (!IsImperial)
                return metricUnits;

            switch (metricUnits)
            {
                case "km":
                    return DistanceUnits;
                case "km/h":
                    return SpeedUnits;
                case "m":
                    return "ft";
                default:
                    return metricUnits;
            }
        }

        /// <summary>
        /// A value kept in the given metric unit, in the matching display unit. Values of other
        /// units are returned unchanged.
        /// </summary>
        public double DisplayUnitsFrom(string metricUnits, double value)
        {
            if (!IsImperial)
                return value;

            switch (metricUnits)
            {
                case "km":
                case "km/h":
                    return DisplayUnitsFromKm(value);
                case "m":
                    return value / MetresPerFoot;
                default:
                    return value;
            }
        }
    }
}
