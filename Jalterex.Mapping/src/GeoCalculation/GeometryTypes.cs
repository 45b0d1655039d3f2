namespace Jalterex.Mapping.GeoCalculation
{
    /// <summary>
    /// A point in degrees, x longitude and y latitude.
    /// </summary>
    public class Point
    {
        public double x;
        public double y;

        public Point(double x, double y)
        {
            this.x = x;
            this.y = y;
        }
    }

    /// <summary>
    /// Bounding box of points.
    /// </summary>
    public class Box
    {
        public Point min;
        public Point max;

        public Box(Point min, Point max)
        {
            this.min = min;
            this.max = max;
        }
    }

    /// <summary>
    /// A point on the integer grid.
    /// </summary>
    public class IPoint
    {
        public int x;
        public int y;
    }

    /// <summary>
    /// An integer range [mn, mx].
    /// </summary>
    public class Rng
    {
        public int mn;
        public int mx;

        public Rng(int mn, int mx)
        {
            this.mn = mn;
            this.mx = mx;
        }
    }

    /// <summary>
    /// A polygon vertex on the grid with the ranges of the edge starting at it and its crossing
    /// count.
    /// </summary>
    public class Vertex
    {
        public IPoint ip;
        public Rng rx;
        public Rng ry;
        public int In;
    }
}
