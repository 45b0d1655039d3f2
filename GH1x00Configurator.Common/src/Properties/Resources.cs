/*
 * Exposes localized strings and one byte array, all held in this assembly's embedded resource set,
 * through static read-only properties. Every property reads through ResourceManager, which is
 * created on first access and then cached in a static field. Each lookup passes the Culture value,
 * so assigning Culture before reading changes which language's values come back for all callers in
 * the process. Nothing is cached per key, so each property read performs a fresh lookup.
 */
namespace GH1x00Configurator.Common.Properties {
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class Resources {
        
        /// <summary>
        /// Cached manager shared by every property. It stays null until the first read of
        /// ResourceManager creates it.
        /// </summary>
        private static global::System.Resources.ResourceManager resourceMan;
        
        /// <summary>
        /// Culture passed to every lookup. While it is null, ResourceManager resolves values
        /// against the current thread's UI culture.
        /// </summary>
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        /// <summary>
        /// The constructor does nothing. Every member is static, so no instance is needed to read a
        /// value.
        /// </summary>
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Resources() {
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                // Creates the manager only once. Later reads return the same instance instead of
                // building a new one per lookup.
                if (object.ReferenceEquals(resourceMan, null)) {
                    // The root name must match the embedded resource's full name in this assembly.
                    // If the namespace or resource file is renamed without updating this string,
                    // lookups fail with MissingManifestResourceException instead of returning
                    // values.
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("GH1x00Configurator.Common.Properties.Resources", typeof(Resources).Assembly);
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
            // The value is static, so setting it affects every later lookup in the process, not
            // only the caller's own reads.
            set {
                resourceCulture = value;
            }
        }
        
        /// <summary>
        /// GetString returns null when the key is absent for every culture in the fallback chain.
        /// It throws InvalidOperationException when the stored value is not a string, so callers
        /// formatting the result should expect null for a missing key.
        /// </summary>
        internal static string CellID {
            get {
                return ResourceManager.GetString("CellID", resourceCulture);
            }
        }
        
        internal static string ConfigFileNotFoundMsg {
            get {
                return ResourceManager.GetString("ConfigFileNotFoundMsg", resourceCulture);
            }
        }
        
        internal static string Date {
            get {
                return ResourceManager.GetString("Date", resourceCulture);
            }
        }
        
        /// <summary>
        /// Unlike the other properties, this one returns binary data. GetObject yields the stored
        /// object and the cast turns it into a byte array. An absent key gives null. A value stored
        /// as another type fails the cast with InvalidCastException.
        /// </summary>
        internal static byte[] default_config {
            get {
                object obj = ResourceManager.GetObject("default_config", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        /// <summary>
        /// The three Error keys are looked up independently. Each property maps one-to-one to a key
        /// of the same name, so renaming a property without renaming the key does not change which
        /// value is fetched.
        /// </summary>
        internal static string ErrorFatalExit {
            get {
                return ResourceManager.GetString("ErrorFatalExit", resourceCulture);
            }
        }
        
        internal static string ErrorMessage {
            get {
                return ResourceManager.GetString("ErrorMessage", resourceCulture);
            }
        }
        
        internal static string ErrorUserInstructions {
            get {
                return ResourceManager.GetString("ErrorUserInstructions", resourceCulture);
            }
        }
        
        /// <summary>
        /// Keys whose names end in Format are returned exactly as stored. Any placeholder filling
        /// is left to the caller that receives the string.
        /// </summary>
        internal static string EventPointLabelFormat {
            get {
                return ResourceManager.GetString("EventPointLabelFormat", resourceCulture);
            }
        }
        
        internal static string Height {
            get {
                return ResourceManager.GetString("Height", resourceCulture);
            }
        }
        
        internal static string IButtonValueFormat {
            get {
                return ResourceManager.GetString("IButtonValueFormat", resourceCulture);
            }
        }
        
        internal static string Latitude {
            get {
                return ResourceManager.GetString("Latitude", resourceCulture);
            }
        }
        
        internal static string Longitude {
            get {
                return ResourceManager.GetString("Longitude", resourceCulture);
            }
        }
        
        /// <summary>
        /// The MapPushpinDetails keys come in plain and Format pairs, such as Angle and
        /// AngleFormat. Each member of a pair is a separate key, and a missing one returns null on
        /// its own.
        /// </summary>
        internal static string MapPushpinDetailsAngle {
            get {
                return ResourceManager.GetString("MapPushpinDetailsAngle", resourceCulture);
            }
        }
        
        internal static string MapPushpinDetailsAngleFormat {
            get {
                return ResourceManager.GetString("MapPushpinDetailsAngleFormat", resourceCulture);
            }
        }
        
        internal static string MapPushpinDetailsCellFormat {
            get {
                return ResourceManager.GetString("MapPushpinDetailsCellFormat", resourceCulture);
            }
        }
        
        internal static string MapPushpinDetailsSatellites {
            get {
                return ResourceManager.GetString("MapPushpinDetailsSatellites", resourceCulture);
            }
        }
        
        internal static string MapPushpinDetailsSatellitesFormat {
            get {
                return ResourceManager.GetString("MapPushpinDetailsSatellitesFormat", resourceCulture);
            }
        }
        
        internal static string MapPushpinDetailsSignalQuality {
            get {
                return ResourceManager.GetString("MapPushpinDetailsSignalQuality", resourceCulture);
            }
        }
        
        internal static string MapPushpinDetailsSignalQualityFormat {
            get {
                return ResourceManager.GetString("MapPushpinDetailsSignalQualityFormat", resourceCulture);
            }
        }
        
        internal static string MapPushpinDetailsSpeed {
            get {
                return ResourceManager.GetString("MapPushpinDetailsSpeed", resourceCulture);
            }
        }
        
        internal static string MapPushpinDetailsSpeedFormat {
            get {
                return ResourceManager.GetString("MapPushpinDetailsSpeedFormat", resourceCulture);
            }
        }
        
        internal static string NotAvailableShort {
            get {
                return ResourceManager.GetString("NotAvailableShort", resourceCulture);
            }
        }
        
        internal static string OpenWith {
            get {
                return ResourceManager.GetString("OpenWith", resourceCulture);
            }
        }
        
        internal static string PointLabelFormatWithUnits {
            get {
                return ResourceManager.GetString("PointLabelFormatWithUnits", resourceCulture);
            }
        }
        
        internal static string Satellites {
            get {
                return ResourceManager.GetString("Satellites", resourceCulture);
            }
        }
        
        internal static string SerialPortInitializationError {
            get {
                return ResourceManager.GetString("SerialPortInitializationError", resourceCulture);
            }
        }
        
        /// <summary>
        /// The SerialPortWrapper_ prefix is part of the key text itself. It must match the resource
        /// entry exactly, including the underscore.
        /// </summary>
        internal static string SerialPortWrapper_DeviceNotFound {
            get {
                return ResourceManager.GetString("SerialPortWrapper_DeviceNotFound", resourceCulture);
            }
        }
        
        internal static string SerialPortWrapper_PortIsClosed {
            get {
                return ResourceManager.GetString("SerialPortWrapper_PortIsClosed", resourceCulture);
            }
        }
        
        internal static string SerialPortWrapper_Timeout {
            get {
                return ResourceManager.GetString("SerialPortWrapper_Timeout", resourceCulture);
            }
        }
        
        internal static string Speed {
            get {
                return ResourceManager.GetString("Speed", resourceCulture);
            }
        }
        
        internal static string Time {
            get {
                return ResourceManager.GetString("Time", resourceCulture);
            }
        }
        
        internal static string TrackLog {
            get {
                return ResourceManager.GetString("TrackLog", resourceCulture);
            }
        }
        
        /// <summary>
        /// TrackLog and TrackLog2 are distinct keys. Each is resolved separately and they share
        /// nothing beyond the manager.
        /// </summary>
        internal static string TrackLog2 {
            get {
                return ResourceManager.GetString("TrackLog2", resourceCulture);
            }
        }
        
        internal static string TrackLogConverterInvalidLogDate {
            get {
                return ResourceManager.GetString("TrackLogConverterInvalidLogDate", resourceCulture);
            }
        }
        
        internal static string TrackLogExporterFailedExpToCSV {
            get {
                return ResourceManager.GetString("TrackLogExporterFailedExpToCSV", resourceCulture);
            }
        }
        
        internal static string TrackLogExporterFailedToCFG {
            get {
                return ResourceManager.GetString("TrackLogExporterFailedToCFG", resourceCulture);
            }
        }
        
        /// <summary>
        /// This is the last key exposed. Adding a resource entry without adding a matching property
        /// leaves it reachable only through ResourceManager.GetString with the key text.
        /// </summary>
        internal static string TrackLogImporterInvalidFormat {
            get {
                return ResourceManager.GetString("TrackLogImporterInvalidFormat", resourceCulture);
            }
        }
    }
}
