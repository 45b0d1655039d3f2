/*
 * Exposes the neutral resource culture declared on the assembly holding this code, resolved once
 * by the static constructor.
 */
using System.Globalization;
using System.Resources;
using System.Reflection;

namespace GH1x00Configurator.Common
{
    public static class EmbeddedCulture
    {
        static readonly CultureInfo _embeddedCulture;

        static EmbeddedCulture()
        {
            Assembly embeddedAssembly = Assembly.GetExecutingAssembly();
            object[] attrs = embeddedAssembly.GetCustomAttributes(typeof(NeutralResourcesLanguageAttribute), false);

            // If the attribute is absent or names no culture, the field stays null and
            // EmbeddedCultureInfo returns null.
            if (attrs != null && attrs.Length > 0) {
                NeutralResourcesLanguageAttribute attr = (NeutralResourcesLanguageAttribute)attrs[0];

                if (!string.IsNullOrEmpty(attr.CultureName))
                {
                    // An unrecognised culture name throws here, which surfaces as a
                    // TypeInitializationException on first use of the class.
                    _embeddedCulture = new CultureInfo(attr.CultureName);
                }
            }
        }

        public static CultureInfo EmbeddedCultureInfo
        {
            get
            {
                return _embeddedCulture;
            }
        }
    }
}
