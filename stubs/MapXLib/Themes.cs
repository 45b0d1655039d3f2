// Stand-in for the MapX interop assembly (the control is Windows-only); datasets with their themes, and the custom bitmap symbols.
using System.Collections;
using System.Collections.Generic;

namespace MapXLib
{
    public class Dataset
    {
        public Layer Layer { get; set; }
        public Themes Themes { get; private set; } = new Themes();
    }

    /// <summary>
    /// Themes of a dataset by name.
    /// </summary>
    public class Themes
    {
        private readonly Dictionary<string, Theme> themes = new Dictionary<string, Theme>();

        public Theme this[object Index]
        {
            get { return themes[(string)Index]; }
        }

        public Theme Add(object Type, object Field, object Name, object ComputeTheme)
        {
            Theme theme = new Theme();
            themes[(string)Name] = theme;
            return theme;
        }
    }

    public class Theme
    {
        public bool AutoRecompute { get; set; }
        public ThemeProperties ThemeProperties { get; private set; } = new ThemeProperties();
        public Legend Legend { get; private set; } = new Legend();
    }

    public class ThemeProperties
    {
        public IndividualValueCategories IndividualValueCategories { get; private set; } = new IndividualValueCategories();
    }

    /// <summary>
    /// One category per distinct value of the theme's field.
    /// </summary>
    public class IndividualValueCategories : IEnumerable
    {
        private readonly List<IndividualValueCategory> categories = new List<IndividualValueCategory>();

        public IEnumerator GetEnumerator()
        {
            return categories.GetEnumerator();
        }
    }

    public class IndividualValueCategory
    {
        public string Value { get; set; }
        public Style Style { get; set; }
    }

    public class Legend
    {
        public bool Visible { get; set; }
    }

    /// <summary>
    /// The custom bitmap symbols of the MapX program folder.
    /// </summary>
    public class BitmapSymbols
    {
        /// <summary>
        /// The stand-in control draws symbol features as squares, so there are no bitmaps to reload.
        /// </summary>
        public void Refresh()
        {
        }
    }

    public class BitmapSymbolsClass : BitmapSymbols
    {
    }
}
