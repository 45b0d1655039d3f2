using System.Configuration;

namespace Jalterex.Configuration
{
    /// <summary>
    /// User settings kept apart from other settings of the same class by a settings key. Version
    /// tells whether the settings of an older program version still have to be taken over with
    /// Upgrade.
    /// </summary>
    public abstract class TAppSettingsBase : ApplicationSettingsBase
    {
        protected TAppSettingsBase()
        {
        }

        protected TAppSettingsBase(string settingsKey)
            : base(settingsKey)
        {
        }

        /// <summary>
        /// The program version that last stored these settings; null or empty until set.
        /// </summary>
        [UserScopedSetting]
        public string Version
        {
            get { return (string)this["Version"]; }
            set { this["Version"] = value; }
        }
    }
}
