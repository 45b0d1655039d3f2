namespace Jalterex.Globalization
{
    /// <summary>
    /// Units distances and speeds are shown in.
    /// </summary>
    public enum MeasurementSystem
    {
        /// <summary>Kilometres, km/h, metres.</summary>
        Metric,
        /// <summary>Miles, mph, feet.</summary>
        Imperial
    }
}
