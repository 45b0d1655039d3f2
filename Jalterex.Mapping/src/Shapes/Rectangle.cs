namespace Jalterex.Mapping.Shapes
{
    /// <summary>
    /// West and East are longitudes, North and South latitudes.
    /// </summary>
    public class Rectangle : Shape
    {
        public double West { get; set; }

        public double North { get; set; }

        public double East { get; set; }

        public double South { get; set; }
    }
}
