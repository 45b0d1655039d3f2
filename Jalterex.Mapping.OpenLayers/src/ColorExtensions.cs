using System.Drawing;
using System.Globalization;

namespace Jalterex.Mapping.OpenLayers
{
    /// <summary>
    /// Colours in the form the map page takes.
    /// </summary>
    public static class ColorExtensions
    {
        /// <summary>
        /// "#RRGGBB", without the alpha.
        /// </summary>
        public static string ToHexString(this Color color)
        {
            return string.Format(CultureInfo.InvariantCulture, "#{0:X2}{1:X2}{2:X2}", color.R, color.G, color.B);
        }

        /// <summary>
        /// Alpha from 0 (transparent, as Color.Empty) to 1.
        /// </summary>
        public static double GetOpacity(this Color color)
        {
            return color.A / 255.0;
        }
    }
}
