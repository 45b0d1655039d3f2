/*
 * Keeps per-user settings for the map component through ApplicationSettingsBase and exposes one
 * shared instance through Default. The constructor treats a missing Version as the sign that this
 * user has no current settings. It then calls Upgrade to carry values over from an earlier
 * settings store and records the running product version.
 */
using System.CodeDom.Compiler;
using System.Configuration;
using System.Windows.Forms;

namespace Jalterex.Mapping.Dalrara
{
	internal class DalraraConfig : ApplicationSettingsBase
	{
		private static DalraraConfig defaultInstance = new DalraraConfig();

		public DalraraConfig()
		{
            // A null or empty Version means nothing has been stored yet for this user.
            if (string.IsNullOrEmpty(Version) || Version == string.Empty)
            {
                Upgrade();
                Version = Application.ProductVersion;
            }            
		}

        public static DalraraConfig Default
        {
            get { return defaultInstance; }
        }

        public new bool IsSynchronized
        {
            get { return base.IsSynchronized; }
        }

        [UserScopedSetting]
        public string Version
        {
            get { return (string)this["Version"]; }
            set { this["Version"] = value; }
        }

        [SettingsSerializeAs(SettingsSerializeAs.Xml)]
        [UserScopedSetting]
        public int[] SelectedDalraraMaps
        {
            get { return (int[])this["SelectedDalraraMaps"]; }
            set
            {
                // A null assignment is stored as an empty array, so after any set the getter
                // returns an array rather than null.
                if (value == null)
                {
                    this["SelectedDalraraMaps"] = new int[0];
                }
                else
                {
                    this["SelectedDalraraMaps"] = value;
                }
            }
        }
	}
}
