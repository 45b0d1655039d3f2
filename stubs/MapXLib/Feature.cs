// Stand-in for the MapX interop assembly (the control is Windows-only); features, their styles and the feature factory, held in memory.
using System;
using System.Collections.Generic;

namespace MapXLib
{
    /// <summary>
    /// A symbol (one Point), a line or a region (Parts).
    /// </summary>
    public class Feature
    {
        private object map;

        public FeatureTypeConstants Type { get; set; }
        public Point Point { get; set; }
        public Style Style { get; set; } = new StyleClass();
        public string KeyValue { get; set; }
        public Parts Parts { get; private set; } = new Parts();

        /// <summary>
        /// Binds a feature made outside a layer to the map control.
        /// </summary>
        public void Attach(object mapControl)
        {
            map = mapControl;
        }

        public Rectangle Bounds
        {
            get { return Rectangle.Around(AllPoints()); }
        }

        internal IEnumerable<Point> AllPoints()
        {
            if (Point != null)
            {
                yield return Point;
            }
            foreach (Points part in Parts)
            {
                foreach (Point point in part)
                {
                    yield return point;
                }
            }
        }

        /// <summary>
        /// The copy a layer stores, apart from the source feature.
        /// </summary>
        internal Feature Copy()
        {
            Feature copy = new FeatureClass();
            copy.map = map;
            copy.Type = Type;
            copy.Point = Point;
            copy.Style = Style.Clone();
            copy.KeyValue = KeyValue;
            foreach (Points part in Parts)
            {
                copy.Parts.Add(part);
            }
            return copy;
        }
    }

    public class FeatureClass : Feature
    {
    }

    /// <summary>
    /// Drawing style of symbols, lines, region borders and label text. Colours are OLE colour values.
    /// </summary>
    public class Style
    {
        public uint RegionBorderColor { get; set; }
        public PenStyleConstants RegionBorderStyle { get; set; }
        public short RegionBorderWidth { get; set; }
        public StyleUnitConstants RegionBorderWidthUnit { get; set; }
        public bool RegionTransparent { get; set; }
        public FillPatternConstants RegionPattern { get; set; }
        public uint LineColor { get; set; }
        public PenStyleConstants LineStyle { get; set; }
        public short LineWidth { get; set; }
        public StyleUnitConstants LineWidthUnit { get; set; }
        public SymbolTypeConstants SymbolType { get; set; }
        public bool SymbolBitmapTransparent { get; set; }
        public short SymbolBitmapSize { get; set; }
        public string SymbolBitmapName { get; set; }
        public uint TextFontBackColor { get; set; }
        public bool TextFontOpaque { get; set; }

        public Style Clone()
        {
            return (Style)MemberwiseClone();
        }
    }

    public class StyleClass : Style
    {
    }

    public class FeatureFactory
    {
        private const double KilometersPerDegree = 111.32;

        /// <summary>
        /// A region approximating the circle of radius Distance (kilometres) around Point, with
        /// Resolution points on its border.
        /// </summary>
        public Feature CreateCircularRegion(CircleTypeConstants Type, Point Point, double Distance, MapUnitConstants DistanceUnit, int Resolution, Style Style)
        {
            Points border = new PointsClass();
            double latitudeRadius = Distance / KilometersPerDegree;
            double longitudeRadius = latitudeRadius / Math.Cos(Point.Y * Math.PI / 180);
            for (int i = 0; i < Resolution; i++)
            {
                double angle = 2 * Math.PI * i / Resolution;
                border.AddXY(Point.X + longitudeRadius * Math.Cos(angle), Point.Y + latitudeRadius * Math.Sin(angle));
            }
            Feature region = new FeatureClass();
            region.Type = FeatureTypeConstants.miFeatureTypeRegion;
            region.Style = Style;
            region.Parts.Add(border);
            return region;
        }
    }
}
