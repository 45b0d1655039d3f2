namespace Jalterex.Gps
{
    /// <summary>
    /// A GPS location. The constructors take latitude first, then longitude.
    /// </summary>
    public class GpsLocation : IGpsLocation
    {
        public GpsLocation(double lat, double lon)
        {
            Lat = lat;
            Long = lon;
        }

        public GpsLocation(double lat, double lon, int alt)
            : this(lat, lon)
        {
            Alt = alt;
        }

        public double Lat { get; set; }

        public double Long { get; set; }

        public int Alt { get; private set; }
    }
}
