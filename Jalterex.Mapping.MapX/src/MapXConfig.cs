using System;
using System.Configuration;
using System.Runtime.CompilerServices;

using System.Windows.Forms;

namespace Jalterex.Mapping.MapX
{
    public class MapXConfig: ApplicationSettingsBase 
    {
        /// <summary>
        /// One shared instance is created when the class is first used, and Default returns it.
        /// </summary>
        static MapXConfig defaultInstance = new MapXConfig();

        public MapXConfig()
        {   
            // An empty or null Version means no user settings have been saved yet. Upgrade copies
            // settings from an earlier application version, then Version is set to the current
            // product version so later constructions skip this step.
            if ((Version == null) || (Version == String.Empty))
            {
                //Первый запуск программы, версия тукущая
                Upgrade();
                Version = Application.ProductVersion;
            }
        }

        public static MapXConfig Default
        {
            get
            {
                return defaultInstance;
            }
        }

        public  bool IsSynchronized
        {
            get
            {
                // Passes through the base class's IsSynchronized value unchanged.
                return base.IsSynchronized;
            }
        }

        [UserScopedSetting]
        public string Version {
            get {
                // Values are stored in the settings collection under the property's own name.
                return ((string)(this["Version"]));
            }
            set {
                this["Version"] = value;
            }
        }

        [UserScopedSetting]
        public string MapInfoGeoSet {
            get {
                return ((string)(this["MapInfoGeoSet"]));
            }
            set {
                this["MapInfoGeoSet"] = value;
            }
        }
    }
	
public enum MapFeatureType 
{
    None = 0,
    Polygon = 1,
    Circle = 2,
    Polyline = 3,
}

public enum CustomTool : int
{
    /// <summary>
    /// Each tool has an explicit int from 90 to 96, so renumbering changes the value it converts
    /// to.
    /// </summary>
    ObjectSelectTool = 90,
    RectangleSelectTool = 91,
    ZoomInTool = 92,
    ZoomOutTool = 93,
    PanTool = 94,
    CircleSelectTool = 95,
    PolygonSelectTool = 96,
}
}
