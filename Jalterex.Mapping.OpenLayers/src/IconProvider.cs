using System.Drawing;
using System.Drawing.Imaging;
using System.IO;

namespace Jalterex.Mapping.OpenLayers
{
    /// <summary>
    /// Gives the map page an image file and a size for each pushpin. Symbol files come from the
    /// IconFactory; ones not in the format the page shows are converted into the output folder.
    /// </summary>
    public class IconProvider
    {
        private readonly IconFactory _iconFactory;
        private readonly CompatibleSymbolFormat _format;
        private readonly Size? _iconSize;
        private readonly Size? _smallIconSize;
        private readonly string _outputDirectory;

        /// <summary>
        /// Null arguments take the defaults: the shared IconFactory, the size of each image file
        /// and the temporary folder.
        /// </summary>
        public IconProvider(IconFactory iconFactory, CompatibleSymbolFormat format, Size? iconSize, Size? smallIconSize, string outputDirectory)
        {
            _iconFactory = iconFactory ?? IconFactory.Instance;
            _format = format;
            _iconSize = iconSize;
            _smallIconSize = smallIconSize;
            _outputDirectory = outputDirectory ?? Path.GetTempPath();
        }

        /// <summary>
        /// Path of the pushpin's image, or null when there is none. A custom symbol URI wins.
        /// </summary>
        public string GetIconPath(Pushpin pushpin)
        {
            if (pushpin.CustomSymbolUri != null)
                return pushpin.CustomSymbolUri.ToString();

            string path = _iconFactory.GetIconPath(pushpin.Symbol, pushpin.SymbolSet);
            if (path == null)
                return null;

            string extension = "." + _format.ToString().ToLowerInvariant();
            if (string.Equals(Path.GetExtension(path), extension, System.StringComparison.OrdinalIgnoreCase))
                return path;

            // Converted once; later calls find the file already made.
            string converted = Path.Combine(_outputDirectory, pushpin.SymbolSet + "_" + Path.GetFileNameWithoutExtension(path) + extension);
            if (!File.Exists(converted))
            {
                using (Bitmap bitmap = LoadBitmap(path))
                {
                    bitmap.Save(converted, ImageFormat.Png);
                }
            }
            return converted;
        }

        /// <summary>
        /// The configured size for the pushpin's symbol size, else the size of its image, or null
        /// when it has no image.
        /// </summary>
        public Size? GetIconSize(Pushpin pushpin)
        {
            Size? configured = pushpin.Size == SymbolSize.Small ? _smallIconSize : _iconSize;
            if (configured != null)
                return configured;

            string path = GetIconPath(pushpin);
            if (path == null || !File.Exists(path))
                return null;
            using (Image image = Image.FromFile(path))
            {
                return image.Size;
            }
        }

        private static Bitmap LoadBitmap(string path)
        {
            if (string.Equals(Path.GetExtension(path), ".ico", System.StringComparison.OrdinalIgnoreCase))
            {
                using (Icon icon = new Icon(path))
                {
                    return icon.ToBitmap();
                }
            }
            return new Bitmap(path);
        }
    }
}
