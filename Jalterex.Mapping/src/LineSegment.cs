/*
 * Holds a line segment between two GPS locations, together with its drawing color and width. Every
 * property reads and writes its field directly, and the length is computed on demand from the two
 * locations.
 */
using System.Drawing;
using Jalterex.Gps;

namespace Jalterex.Mapping
{
    /// <summary>
    /// Linijos segmentas tarp dvieju koordinaciu.
    /// </summary>
    public class LineSegment
    {
        private IGpsLocation _locationFrom;
        private IGpsLocation _locationTo;
        private Color _color;
        private int _width;

        /// <summary>
        /// Standartinis konstruktorius.
        /// </summary>
        public LineSegment()
        {
        }

        /// <summary>
        /// Konstruktorius.
        /// </summary>
        public LineSegment(IGpsLocation locationFrom, IGpsLocation locationTo, Color color, int width)
        {
            this._locationFrom = locationFrom;
            this._locationTo = locationTo;
            this._color = color;
            this._width = width;
        }

        /// <summary>
        /// Nuo.
        /// </summary>
        public IGpsLocation LocationFrom
        {
            get { return this._locationFrom; }
            set { this._locationFrom = value; }
        }

        /// <summary>
        /// Iki.
        /// </summary>
        public IGpsLocation LocationTo
        {
            get { return this._locationTo; }
            set { this._locationTo = value; }
        }

        /// <summary>
        /// Spalva.
        /// </summary>
        public Color Color
        {
            get { return this._color; }
            set { this._color = value; }
        }

        /// <summary>
        /// Linijos plotis.
        /// </summary>
        public int Width
        {
            get { return this._width; }
            set { this._width = value; }
        }

        /// <summary>
        /// Linijos ilgis
        /// </summary>
        public double GetLength()
        {
            // The result comes from GpsUtil.Distance on the current endpoints, in whatever unit
            // that method returns.
            double dist = GpsUtil.Distance(this.LocationFrom, this.LocationTo);
            return dist;
        }
    }
}
