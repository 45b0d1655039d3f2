namespace GH1x00Configurator.GSM.Properties {
    using System;
    
    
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
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("GH1x00Configurator.GSM.Properties.Resources", typeof(Resources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Cannot connect to the modem on port {0}.
        /// </summary>
        internal static string CannotConnectToModem {
            get {
                return ResourceManager.GetString("CannotConnectToModem", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Memory storage {0} is not supported for {1}.
        /// </summary>
        internal static string ExceptionMemoryStorageNotSupported {
            get {
                return ResourceManager.GetString("ExceptionMemoryStorageNotSupported", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Failed to initialize the modem on port {0}.
        /// </summary>
        internal static string FailedToInitializeModem {
            get {
                return ResourceManager.GetString("FailedToInitializeModem", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The message text is too long.
        /// </summary>
        internal static string MessageTextToLong {
            get {
                return ResourceManager.GetString("MessageTextToLong", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The modem on port {0} does not support sending SMS messages.
        /// </summary>
        internal static string ModemDoesNotSupportSmsSending {
            get {
                return ResourceManager.GetString("ModemDoesNotSupportSmsSending", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The device on port {0} is not a valid GSM modem.
        /// </summary>
        internal static string ModemNotValidGsmModem {
            get {
                return ResourceManager.GetString("ModemNotValidGsmModem", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to A new PIN code was not provided.
        /// </summary>
        internal static string NewPinNotProvided {
            get {
                return ResourceManager.GetString("NewPinNotProvided", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Not connected to a modem.
        /// </summary>
        internal static string NotConnectedToModem {
            get {
                return ResourceManager.GetString("NotConnectedToModem", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The SIM card requires a code: {0}.
        /// </summary>
        internal static string SimPinRequiredFormat {
            get {
                return ResourceManager.GetString("SimPinRequiredFormat", resourceCulture);
            }
        }
    }
}
