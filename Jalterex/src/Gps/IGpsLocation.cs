namespace Jalterex.Gps
{
    /// <summary>
    /// A point on the earth in degrees.
    /// </summary>
    public interface IGpsLocation
    {
        /// <summary>
        /// Latitude in degrees.
        /// </summary>
        double Lat { get; set; }

        /// <summary>
        /// Longitude in degrees.
        /// </summary>
        double Long { get; set; }

        /// <summary>
        /// Altitude in metres.
        /// </summary>
        int Alt { get; }
    }
}
