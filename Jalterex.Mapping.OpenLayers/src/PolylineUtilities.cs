using System.Globalization;
using System.Linq;

namespace Jalterex.Mapping.OpenLayers
{
    public static class PolylineUtilities
    {
        /// <summary>
        /// The segments as a JavaScript array literal the map page evaluates, one object per
        /// segment: { x1, y1, x2, y2, color, opacity, width }, x longitude and y latitude.
        /// </summary>
        public static string ConvertToString(Polyline polyline)
        {
            string[] segments = polyline.LineSegmentCollection.Select(s => string.Format(CultureInfo.InvariantCulture,
                "{{ x1: {0}, y1: {1}, x2: {2}, y2: {3}, color: '{4}', opacity: {5}, width: {6} }}",
                s.LocationFrom.Long, s.LocationFrom.Lat, s.LocationTo.Long, s.LocationTo.Lat,
                s.Color.ToHexString(), s.Color.GetOpacity(), s.Width)).ToArray();
            return "[" + string.Join(", ", segments) + "]";
        }
    }
}
