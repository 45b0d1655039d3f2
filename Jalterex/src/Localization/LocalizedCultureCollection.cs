using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Resources;

namespace Jalterex.Localization
{
    /// <summary>
    /// The cultures an assembly can show its user interface in: the culture of its embedded
    /// (neutral) resources, followed by each culture it has a satellite resource assembly for in
    /// a culture-named folder beside it.
    /// </summary>
    public class LocalizedCultureCollection : IEnumerable<CultureInfo>
    {
        private readonly List<CultureInfo> cultures = new List<CultureInfo>();
        private readonly CultureInfo embeddedResourceCulture;

        public LocalizedCultureCollection(Assembly assembly)
        {
            // The embedded resources' culture is named by NeutralResourcesLanguage; without it
            // the embedded resources count as culture-neutral.
            NeutralResourcesLanguageAttribute neutral = (NeutralResourcesLanguageAttribute)
                System.Attribute.GetCustomAttribute(assembly, typeof(NeutralResourcesLanguageAttribute));
            embeddedResourceCulture = neutral != null && !string.IsNullOrEmpty(neutral.CultureName)
                ? CultureInfo.GetCultureInfo(neutral.CultureName)
                : CultureInfo.InvariantCulture;
            cultures.Add(embeddedResourceCulture);

            string directory = Path.GetDirectoryName(assembly.Location);
            string satelliteFileName = assembly.GetName().Name + ".resources.dll";

            foreach (CultureInfo culture in CultureInfo.GetCultures(CultureTypes.AllCultures))
            {
                if (culture.Name.Length > 0 && !culture.Equals(embeddedResourceCulture) &&
                    File.Exists(Path.Combine(Path.Combine(directory, culture.Name), satelliteFileName)))
                {
                    cultures.Add(culture);
                }
            }
        }

        /// <summary>
        /// The culture of the resources embedded in the assembly itself.
        /// </summary>
        public CultureInfo EmbeddedResourceCulture
        {
            get { return embeddedResourceCulture; }
        }

        public bool Contains(CultureInfo culture)
        {
            return cultures.Contains(culture);
        }

        public IEnumerator<CultureInfo> GetEnumerator()
        {
            return cultures.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }
}
