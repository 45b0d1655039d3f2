// Stand-in for the MapX interop assembly (the control is Windows-only); points, point lists and rectangles in map coordinates (x longitude, y latitude).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace MapXLib
{
    public class Point
    {
        public double X { get; private set; }
        public double Y { get; private set; }

        public void Set(double x, double y)
        {
            X = x;
            Y = y;
        }
    }

    public class PointClass : Point
    {
    }

    /// <summary>
    /// Ordered list of points, enumerated as Point.
    /// </summary>
    public class Points : IEnumerable
    {
        private readonly List<Point> points = new List<Point>();

        public int Count
        {
            get { return points.Count; }
        }

        /// <summary>
        /// Appends a point (the callers leave Position out).
        /// </summary>
        public Point AddXY(double x, double y, [Optional] object Position)
        {
            Point point = new PointClass();
            point.Set(x, y);
            points.Add(point);
            return point;
        }

        public IEnumerator GetEnumerator()
        {
            return points.GetEnumerator();
        }
    }

    public class PointsClass : Points
    {
    }

    /// <summary>
    /// The parts (point lists) of a line or region feature.
    /// </summary>
    public class Parts : IEnumerable
    {
        private readonly List<Points> parts = new List<Points>();

        public Points Add(Points points)
        {
            parts.Add(points);
            return points;
        }

        public IEnumerator GetEnumerator()
        {
            return parts.GetEnumerator();
        }
    }

    public class Rectangle
    {
        public double XMin { get; private set; }
        public double YMin { get; private set; }
        public double XMax { get; private set; }
        public double YMax { get; private set; }

        /// <summary>
        /// The box around the points; all zero when there are none.
        /// </summary>
        internal static Rectangle Around(IEnumerable<Point> points)
        {
            Rectangle bounds = new Rectangle();
            bool first = true;
            foreach (Point point in points)
            {
                bounds.XMin = first ? point.X : Math.Min(bounds.XMin, point.X);
                bounds.YMin = first ? point.Y : Math.Min(bounds.YMin, point.Y);
                bounds.XMax = first ? point.X : Math.Max(bounds.XMax, point.X);
                bounds.YMax = first ? point.Y : Math.Max(bounds.YMax, point.Y);
                first = false;
            }
            return bounds;
        }
    }
}
