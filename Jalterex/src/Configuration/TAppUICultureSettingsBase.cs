using System.Configuration;
using System.Threading;
using Jalterex.Localization;

namespace Jalterex.Configuration
{
    /// <summary>
    /// Settings that also keep the user interface culture.
    /// </summary>
    public abstract class TAppUICultureSettingsBase : TAppSettingsBase
    {
        /// <summary>
        /// Name of the user interface culture. While none is stored (or after null is set), one
        /// is picked from the cultures the settings class's assembly has resources for: the
        /// thread's UI culture, then its parent, then the culture of the embedded resources.
        /// The pick is stored, so it sticks.
        /// </summary>
        [UserScopedSetting]
        public string UICulture
        {
            get
            {
                if (string.IsNullOrEmpty((string)this["UICulture"]))
                {
                    LocalizedCultureCollection cultureCollection = new LocalizedCultureCollection(GetType().Assembly);

                    if (cultureCollection.Contains(Thread.CurrentThread.CurrentUICulture))
                    {
                        this["UICulture"] = Thread.CurrentThread.CurrentUICulture.Name;
                    }
                    else if (cultureCollection.Contains(Thread.CurrentThread.CurrentUICulture.Parent))
                    {
                        this["UICulture"] = Thread.CurrentThread.CurrentUICulture.Parent.Name;
                    }
                    else
                    {
                        this["UICulture"] = cultureCollection.EmbeddedResourceCulture.Name;
                    }
                }

                return (string)this["UICulture"];
            }
            set
            {
                this["UICulture"] = value;
            }
        }
    }
}
