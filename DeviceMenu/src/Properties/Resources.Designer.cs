#pragma warning disable 1591

namespace Device.Properties {
    
    
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class Resources {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        internal Resources() {
        }
        
        /// <summary>
        ///   Returns the cached ResourceManager instance used by this class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Device.Properties.Resources", typeof(Resources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        internal static System.Drawing.Bitmap aero_link_l {
            get {
                object obj = ResourceManager.GetObject("aero_link_l", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Applying parameters....
        /// </summary>
        internal static string ApplyingParam {
            get {
                return ResourceManager.GetString("ApplyingParam", resourceCulture);
            }
        }
        
        internal static System.Drawing.Bitmap cancel1 {
            get {
                object obj = ResourceManager.GetObject("cancel1", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap circle {
            get {
                object obj = ResourceManager.GetObject("circle", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Exit full screen.
        /// </summary>
        internal static string ExitFullScreenTExt {
            get {
                return ResourceManager.GetString("ExitFullScreenTExt", resourceCulture);
            }
        }
        
        internal static System.Drawing.Bitmap fullscr {
            get {
                object obj = ResourceManager.GetObject("fullscr", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Full screen.
        /// </summary>
        internal static string InFullScreenText {
            get {
                return ResourceManager.GetString("InFullScreenText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Initialize successful.
        /// </summary>
        internal static string InitializeSccessful {
            get {
                return ResourceManager.GetString("InitializeSccessful", resourceCulture);
            }
        }
        
        internal static System.Drawing.Bitmap map {
            get {
                object obj = ResourceManager.GetObject("map", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap ok1 {
            get {
                object obj = ResourceManager.GetObject("ok1", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Configuration.
        /// </summary>
        internal static string panelConfiguration {
            get {
                return ResourceManager.GetString("panelConfiguration", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Geofence zones.
        /// </summary>
        internal static string panelGeoFence {
            get {
                return ResourceManager.GetString("panelGeoFence", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to RF zones.
        /// </summary>
        internal static string panelRfZones {
            get {
                return ResourceManager.GetString("panelRfZones", resourceCulture);
            }
        }
        
        internal static System.Drawing.Bitmap poly {
            get {
                object obj = ResourceManager.GetObject("poly", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Reading geofence zones....
        /// </summary>
        internal static string ReadingGEO {
            get {
                return ResourceManager.GetString("ReadingGEO", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Reading RF zones....
        /// </summary>
        internal static string ReadingRfZones {
            get {
                return ResourceManager.GetString("ReadingRfZones", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to RF zone file {0} was not written to the device..
        /// </summary>
        internal static string RfZoneNotWritten {
            get {
                return ResourceManager.GetString("RfZoneNotWritten", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Device configuration.
        /// </summary>
        internal static string tabDeviceConfiguration {
            get {
                return ResourceManager.GetString("tabDeviceConfiguration", resourceCulture);
            }
        }
    }
}
