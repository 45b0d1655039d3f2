namespace Jalterex.Mapping.Shapes
{
    public class Circle : Shape
    {
        public double Longitude { get; set; }

        public double Latitude { get; set; }

        public double Radius { get; set; }
    }
}
