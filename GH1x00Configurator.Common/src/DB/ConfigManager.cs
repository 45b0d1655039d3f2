/*
 * Holds the program's configurations in one lazily created instance. The active profile lives in a
 * Profile object and the other numbered configurations in a dictionary; switching the active
 * number moves messages between the two. Reads and writes go through GetConfiguration and
 * SetConfiguration, which send the active number to the Profile and every other number to the
 * dictionary, filling gaps from the defaults. Whole sets of configurations, with SMS templates,
 * requests and geofences, are saved to and loaded from XML through ConfigMessagesManipulator,
 * while single configurations are serialized as ConfigMessages alone. The first access to Instance
 * creates the data folders and resets the Profile.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using GH1x00Configurator.Common.Messages;
using GH1x00Configurator.Common.Properties;
using Microsoft.Win32;

namespace GH1x00Configurator.Common.DB
{
    public sealed class ConfigManager
    {
        private const string JalterexAppDirName = @"Jalterex";
        /// <summary>
        /// Used both as the registry subkey under HKLM\SOFTWARE and as the folder name under the
        /// documents folder in GetAppMyDocumentsRoot.
        /// </summary>
        private const string AplicationDirName = "Track Assistant 2.5";
        #region Constants
        public const string ConfigAllFileExt = ".afg";
        #endregion Constants
        #region Fields
        /// <summary>
        /// Backing field of Configuration; it stays null until that property is first read, which
        /// then fills it from Profile.CreateNew.
        /// </summary>
        private Profile _configuration;
        private static ConfigManager _instance;

        private static readonly Jalterex.Logging.ILog Log = Jalterex.Logging.LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        #endregion Fields
        #region Properties
        /// <summary>
        /// The constructor is private, so this is the only way to get a manager; the first read
        /// builds it, and building it runs Initialize.
        /// </summary>
        public static ConfigManager Instance
        {
            get
            {
                return _instance ?? (_instance = new ConfigManager());
            }            
        }
        #endregion Properties
        /// <summary>
        /// The same list is handed out by GeoZones, so callers fill and clear it in place.
        /// </summary>
        private readonly List<string> _geoZones = new List<string>();
        /// <summary>
        /// The numbered configurations other than the active one, keyed as ConfigMessagesManipulator
        /// keys them: -1 the main sections, 0 to 3 the profiles. The active profile is ConfigMessages.
        /// </summary>
        private readonly IDictionary<int, ConfigMessages> _configurations = new Dictionary<int, ConfigMessages>();
        /// <summary>
        /// Filled on first read of DefaultMainConfiguration and then kept, so later reads return
        /// the same object until the setter replaces it.
        /// </summary>
        private ConfigMessages _defaultMainConfiguration;
        /// <summary>
        /// Set by SetProfileByDevice; while it is null or empty, CurrentProfile returns null
        /// without a contact lookup.
        /// </summary>
        private string _deviceImei;
        /// <summary>
        /// Static and fixed at 999 slots, shared by every use of the class; AddDeletedSf writes
        /// into it at index CountDeletedSFs.
        /// </summary>
        private static readonly int[] _deletedSFs = new int[999];

        #region Constructors
        private ConfigManager()
        {
            Initialize();
        }
        #endregion Constructors

        #region Private methods
        /// <summary>
        /// Creates the local application folder and the documents folder if they are missing, then
        /// resets the Profile. Any exception, including one from the registry lookups, is logged
        /// and swallowed, so the singleton is still built.
        /// </summary>
        private void Initialize()
        {
            try
            {
                if (!Directory.Exists(GetJalterexAppDir()))
                {
                    Directory.CreateDirectory(GetJalterexAppDir());
                }
                if (!Directory.Exists(GetAppMyDocumentsRoot()))
                {
                    Directory.CreateDirectory(GetAppMyDocumentsRoot());
                }
                // Reading Configuration here creates the Profile first if it does not exist yet.
                Configuration.ResetConfiguration();
            }
            catch (Exception exc)
            {
                Log.Error("While initializing configuration manager.", exc);
            }
        }
        #endregion Private methods
        #region Public methods
        /// <summary>
        /// Starts at 0, and AddDeletedSf does not advance it. After each addition the caller must
        /// raise it, or the next value overwrites the same slot. A count of 999 or more makes the
        /// next write throw IndexOutOfRangeException.
        /// </summary>
        public static int CountDeletedSFs
        {
            get;
            set;
        }
        public static int[] DeletedSFs
        {
            get
            {
                return _deletedSFs;
            }
        }
        public static int AddDeletedSf
        {
            set
            {
                _deletedSFs[CountDeletedSFs] = value;
            }
        }
        private Profile Configuration
        {
            get
            {
                return _configuration ?? (_configuration = Profile.CreateNew());
            }
            set
            {
                _configuration = value;
            }
        }
        /// <summary>
        /// The active profile's messages; this is null after RemoveConfiguration until something
        /// sets them again.
        /// </summary>
        public ConfigMessages ConfigMessages
        {
            get
            {
                return Configuration.ConfigMessages;
            }
            set
            {
                Configuration.ConfigMessages = value;
            }
        }
        /// <summary>
        /// Making another profile active stores the messages of the one active so far under its
        /// number and takes the new one's as ConfigMessages.
        /// </summary>
        public int ActiveConfigurationNum
        {
            get
            {
                return Configuration.ProfileNumber;
            }
            set
            {
                // Choosing the number already active changes nothing, so the active messages are
                // not copied into the dictionary.
                if (value == Configuration.ProfileNumber) return;
                var active = ConfigMessages;
                // GetConfiguration runs while ProfileNumber still holds the old number, so it
                // reads the target from the dictionary or from the defaults instead of returning
                // the active messages. Example: going from 0 to 2 takes profile 2's messages,
                // removes key 2, stores the old messages under 0 and then sets the number to 2.
                ConfigMessages = GetConfiguration(value);
                // Removing the new number keeps the dictionary free of the active profile, which
                // SaveConfigurationsToFile relies on when it adds both.
                _configurations.Remove(value);
                _configurations[Configuration.ProfileNumber] = active;
                Configuration.ProfileNumber = value;
            }
        }
        /// <summary>
        /// The main sections (#GH+MAIN=0), numbered -1.
        /// </summary>
        public ConfigMessages MainConfiguration
        {
            get
            {
                return GetConfiguration(-1);
            }
            set
            {
                SetConfiguration(-1, value);
            }
        }
        /// <summary>
        /// The factory main sections (#GH+MAIN=1); the program's default until read from a device.
        /// </summary>
        public ConfigMessages DefaultMainConfiguration
        {
            get
            {
                return _defaultMainConfiguration ?? (_defaultMainConfiguration = DefaultConfiguration.DefaultMainConfigurationLocal);
            }
            set
            {
                _defaultMainConfiguration = value;
            }
        }
        /// <summary>
        /// The contact registered for the connected device (SetProfileByDevice), or null.
        /// </summary>
        public Contact CurrentProfile
        {
            get
            {
                return string.IsNullOrEmpty(_deviceImei) ? null : Contacts.Instance.FindByImei(_deviceImei);
            }
        }
        public void SetProfileByDevice(string imei)
        {
            _deviceImei = imei;
        }
        public DataTable SmsTemplates
        {
            get
            {
                return Configuration.SmsTemplates;
            }
            set
            {
                Configuration.SmsTemplates = value;
            }
        }
        public DataTable Requests
        {
            get
            {
                return Configuration.Requests;
            }
        }
        /// <summary>
        /// Returns the live list rather than a copy.
        /// </summary>
        public List<string> GeoZones
        {
            get
            {
                return _geoZones;
            }
        }
        #endregion Public methods
        #region Interface methods
        /// <summary>
        /// Stores into the active profile only; whether null is accepted and what the result means
        /// are left to Profile.SetConfiguration.
        /// </summary>
        public bool SetConfiguration(ConfigMessages configuration)
        {
            return Configuration.SetConfiguration(configuration);
        }
        /// <summary>
        /// Configuration num (-1 the main sections); one not set yet starts from the defaults.
        /// </summary>
        public ConfigMessages GetConfiguration(int num)
        {
            // The active number is answered from the Profile even when the dictionary would also
            // hold it, and the result can be null after RemoveConfiguration.
            if (num == ActiveConfigurationNum)
            {
                return ConfigMessages;
            }
            ConfigMessages configuration;
            if (!_configurations.TryGetValue(num, out configuration))
            {
                // The default is stored under num, so later calls return the same object and the
                // number is saved with the others.
                configuration = num == -1 ? DefaultConfiguration.DefaultMainConfigurationLocal : DefaultConfiguration.DefaultConfigurationLocal;
                _configurations[num] = configuration;
            }
            return configuration;
        }
        /// <summary>
        /// Replaces configuration num; a null configuration is rejected.
        /// </summary>
        public bool SetConfiguration(int num, ConfigMessages configuration)
        {
            // A null check is made only for numbers that are not active; the active one is handed
            // to the Profile as it is.
            if (num == ActiveConfigurationNum)
            {
                return SetConfiguration(configuration);
            }
            if (configuration == null)
            {
                return false;
            }
            _configurations[num] = configuration;
            return true;
        }
        public void FillMainTabels()
        {
            Configuration.FillMainTables();
        }
        public void SetSmsTemplates(ConfigMessages smsTemplates)
        {
            Configuration.SmsTemp = smsTemplates;
        }
        public void SetRqstParameter(ConfigMessages reqst)
        {
        }
        /// <summary>
        /// A missing file is logged and raised as ApplicationException. A loaded file must contain
        /// key 1 and a profile number matching the active one. Otherwise the error goes to the
        /// catch block, which logs it and throws it again.
        /// </summary>
        public bool LoadConfigurationsFromFile(string fileName)
        {
            if (File.Exists(fileName))
            {
                try
                {
                    var xs = new System.Xml.Serialization.XmlSerializer(typeof(ConfigMessagesManipulator));
                    using (Stream fs = new FileStream(fileName, FileMode.Open, FileAccess.Read))
                    {
                        var cmm = (ConfigMessagesManipulator)xs.Deserialize(fs);
                        var configCollection = cmm.Configurations;
                        var smsTemplates = cmm.SmsTemplates;
                        var geozones = cmm.GeoZones;
                        var rqstTemp = cmm.Requests;
                        // The file's request messages are added to every loaded configuration
                        // before the null check on them.
                        foreach (var configKey in configCollection.Values)
                        {
                            configKey.Add(rqstTemp);
                        }                        
                        if (smsTemplates != null)
                        {
                            SetSmsTemplates(smsTemplates);
                        }
                        if (rqstTemp != null)
                        {
                            SetRqstParameter(rqstTemp);
                        }
                        // The profile number comes from the first parameter of the profile message
                        // under key 1 of the loaded collection; a profile stored from its pages has
                        // no profile message, and then it is the active number.
                        var configKeys = configCollection[1].FindFirstByType(ConfigMessageType.Pofile);
                        var configKeys1 = configKeys != null ? configKeys.Parameters[0].ToInt32 : Configuration.ProfileNumber;

                        // A file saved from another active profile is refused rather than loaded
                        // into the wrong number.
                        if (configKeys1 != Configuration.ProfileNumber)
                        {
                            throw new Exception("Wrong profile number!");
                        }
                        // Each loaded configuration is marked against the messages active before
                        // the load. This has to happen before RemoveConfiguration clears them, and
                        // is skipped when there are none.
                        foreach (var configKey in configCollection.Keys)
                        {
                            if (Configuration.ConfigMessages == null) continue;
                            configCollection[configKey].MarkChanged(Configuration.ConfigMessages);
                        }
                        // Clearing the active messages here means the later SetConfiguration for
                        // the active key gives the Profile the loaded messages, not a merge into
                        // the old ones.
                        Instance.RemoveConfiguration();
                        if (geozones != null)
                        {
                            var geozonesInfoText = string.Empty;
                            foreach (ConfigMessage geozone in geozones)
                            {
                                foreach (var configParameter in geozone.Parameters)
                                {
                                    // Each parameter becomes one line with backslashes dropped.
                                    // Example: two geozones with parameters "A\B" and "C" give
                                    // "AB\r\nC\r\n".
                                    geozonesInfoText += configParameter.ToString().Replace("\\", string.Empty);
                                    geozonesInfoText += "\r\n";
                                }
                            }
                            object[] parameters = { 0, geozonesInfoText };
                            var geoZoneMessage = ConfigMessageBuilder.Create(ConfigMessageType.GeoFence, "GEO", parameters);
                            // Built from the file, so it is marked unchanged, and any previous
                            // GeoFence message of the loaded active configuration is replaced by
                            // it.
                            geoZoneMessage.Changed = false;
                            ConfigMessages = configCollection[configKeys1];
                            ConfigMessages.Remove(ConfigMessages.FindFirstByType(ConfigMessageType.GeoFence));
                            ConfigMessages.Add(geoZoneMessage);
                        }
                        // All stops at the first SetConfiguration that returns false, so keys
                        // enumerated after it are not stored, and false is returned.
                        return configCollection.Keys.All(configKey => SetConfiguration(configKey, configCollection[configKey]));
                    }
                }
                catch (Exception exc)
                {
                    Log.Error("While loading configurations from file.", exc);
                    // A message error wrapped by the serializer is thrown on its own, so callers
                    // see the ConfigMessageException; anything else is rethrown unchanged.
                    var msgExc = exc.InnerException as ConfigMessageException;
                    if (msgExc != null)
                    {
                        throw msgExc;
                    }
                    else
                    {
                        throw;
                    }
                }
            }
            else
            {
                var excText = string.Format(CultureInfo.InvariantCulture, Resources.ConfigFileNotFoundMsg, fileName);
                Log.Error(excText);
                throw new ApplicationException(excText);
            }
        }

        /// <summary>
        /// Builds a snapshot keyed by number from the active profile and the stored configurations,
        /// then writes it with the SF and request messages built from the data tables and the given
        /// geozones. Failures while writing are logged and return false.
        /// </summary>
        public bool SaveConfigurationsToFile(string fileName, ConfigMessages geozoneMessages)
        {
            IDictionary<int, ConfigMessages> savingConfigs = new Dictionary<int, ConfigMessages>();
            if (Configuration.ConfigMessages != null)
            {
                // Both loops copy by Clone, so serializing does not touch the live objects.
                // Dictionary.Add would throw outside the try if the active number were also in
                // _configurations.
                savingConfigs.Add(Configuration.ProfileNumber, (ConfigMessages)Configuration.ConfigMessages.Clone());
            }
            foreach (var configuration in _configurations)
            {
                savingConfigs.Add(configuration.Key, (ConfigMessages)configuration.Value.Clone());
            }
            var rqstCfg = Instance.GetRqstConfiguration();
            var sfCfg = Instance.GetSfConfiguration();
            try
            {
                // An existing file is truncated and a new one created, so the result never keeps
                // leftover bytes from a longer old file.
                using (Stream fs = File.Exists(fileName)
                    ? new FileStream(fileName, FileMode.Truncate, FileAccess.Write)
                    : new FileStream(fileName, FileMode.CreateNew, FileAccess.Write))
                {
                    var xs =
                    new System.Xml.Serialization.XmlSerializer(
                    typeof(ConfigMessagesManipulator));

                    // Entitize writes line breaks inside values as character entities, so
                    // multi-line texts such as the geozone list come back unchanged when the file
                    // is read.
                    var settings = new System.Xml.XmlWriterSettings
                    {
                        Indent = true,
                        NewLineHandling =
                            System.Xml.NewLineHandling.Entitize
                    };
                    xs.Serialize(System.Xml.XmlWriter.Create(fs, settings),
                        new ConfigMessagesManipulator(savingConfigs, sfCfg,
                            geozoneMessages, rqstCfg));
                }
            }
            catch (Exception exc)
            {
                Log.Error("SaveConfigurationsToFile(): While saving configurations to file.", exc);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Loads one configuration file (.tfg) into configuration num.
        /// </summary>
        public bool LoadConfigurationFromFile(int num, string fileName)
        {
            try
            {
                // A missing or unreadable file throws from here without being caught, because only
                // InvalidOperationException is handled.
                using (Stream fs = new FileStream(fileName, FileMode.Open, FileAccess.Read))
                {
                    var xs = new System.Xml.Serialization.XmlSerializer(typeof(ConfigMessages));
                    return SetConfiguration(num, (ConfigMessages)xs.Deserialize(fs));
                }
            }
            catch (InvalidOperationException exc)
            {
                // The serializer wraps the message error of a file that is not a configuration.
                var msgExc = exc.InnerException as ConfigMessageException;
                if (msgExc != null)
                {
                    throw msgExc;
                }
                throw;
            }
        }

        /// <summary>
        /// Saves configuration num alone (.tfg).
        /// </summary>
        public void SaveConfigurationToFile(int num, string fileName)
        {
            // FileMode.Create overwrites an existing file. An unset num is first filled with the
            // defaults by GetConfiguration, so saving it also stores that default in the manager.
            using (Stream fs = new FileStream(fileName, FileMode.Create, FileAccess.Write))
            {
                var xs = new System.Xml.Serialization.XmlSerializer(typeof(ConfigMessages));
                xs.Serialize(fs, GetConfiguration(num));
            }
        }

        public static string GetJalterexAppDir()
        {              
            // For example, on a typical Windows setup this gives the user's AppData\Local folder
            // with Jalterex appended.
            var localApplicationData = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData);
            return Path.Combine(localApplicationData, JalterexAppDirName);
        }

        /// <summary>
        /// The registry value UserDataFolder is only compared with "AllUsers", never used as a
        /// path. Any other value selects the user's documents folder; a missing key, or the value
        /// "AllUsers", selects the shared documents folder. The comparison is case-sensitive.
        /// </summary>
        public static string GetAppMyDocumentsRoot()
        {
            var allutilsPath = "AllUsers";
            var key = Registry.LocalMachine.OpenSubKey(@"SOFTWARE\" + AplicationDirName);
            if (key != null)
            {
              try
              {
                // If the key exists but the value does not, GetValue returns null and ToString
                // throws; that is logged as a warning and "AllUsers" stays in effect.
                allutilsPath = key.GetValue("UserDataFolder").ToString();
              }
              catch (Exception exception)
              {
                  Log.Warn(exception);
              }
            }

            string appdatasPath;

            if (!allutilsPath.Equals("AllUsers"))
            {
                appdatasPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), AplicationDirName) ;
            }
            else
            {
                // The shared documents path is read from the Common Documents value of the
                // Explorer Shell Folders key.
                key = Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Microsoft\Windows\CurrentVersion\Explorer\Shell Folders");
                string commDocPath = key.GetValue("Common Documents").ToString();
                appdatasPath = Path.Combine(commDocPath, AplicationDirName);
            }
            return appdatasPath;
        }

        /// <summary>
        /// Only the active profile's messages are cleared; the numbered configurations and the
        /// profile number stay as they are.
        /// </summary>
        public void RemoveConfiguration()
        {
            Configuration.ConfigMessages = null;
        }

        /// <summary>
        /// Each SmsTemplates row becomes one SF message marked changed: Id, then Text, then the
        /// comma-separated Parameters. An empty table yields an empty collection.
        /// </summary>
        public ConfigMessages GetSfConfiguration()
        {
            var sfConfig = new ConfigMessages();
            if (SmsTemplates != null && SmsTemplates.Rows.Count > 0)
            {
                for (int i = 0; i < SmsTemplates.Rows.Count; i++)
                {
                    var values = SmsTemplates.Rows[i]["Parameters"].ToString().Split(',');
                    // At least 13 slots, and unused ones stay null. Example: "a,b,c" gives Max(13,
                    // 5) = 13 slots with 2 to 4 filled, while 12 values give 14 slots.
                    var parameters = new Object[Math.Max(13, values.Length + 2)];
                    parameters[0] = SmsTemplates.Rows[i]["Id"];
                    parameters[1] = SmsTemplates.Rows[i]["Text"];
                    int k = 0;
                    for (; k < values.Length; k++)
                    {
                        parameters[k + 2] = values[k];
                    }
                    var curParam = ConfigMessageBuilder.Create(ConfigMessageType.SF, "SF", parameters);
                    curParam.Changed = true;
                    sfConfig.Add(curParam);
                }
            }
            return sfConfig;
        }

        /// <summary>
        /// Each Requests row becomes one RQST message with seven parameters, in the order shown.
        /// Its Changed flag is copied from the row's Changed column, so unchanged requests stay
        /// unmarked.
        /// </summary>
        public ConfigMessages GetRqstConfiguration()
        {
            var rqstConfig = new ConfigMessages();
            if (Requests != null)
            {
                // One array is filled anew for every row and passed to each Create call.
                var parameters = new Object[7];
                for (int i = 0; i < Requests.Rows.Count; i++)
                {
                    parameters[0] = Requests.Rows[i]["Id"];
                    parameters[1/*NAME*/] = Requests.Rows[i]["Name"];
                    parameters[2/*SFID*/] = Requests.Rows[i]["SmsFormatId"];
                    parameters[3/*TRGCFGID*/] = Requests.Rows[i]["TaskId"];
                    parameters[4/*PasswordProtected*/] = Requests.Rows[i]["PasswordProtected"];
                    parameters[5/*TIMEOUT*/] = Requests.Rows[i]["TimeOut"];
                    parameters[6/*LIFETIME*/] = Requests.Rows[i]["LifeTime"];
                    var curParam = ConfigMessageBuilder.Create(ConfigMessageType.MainRqst, "RQST", parameters);
                    curParam.Changed = Convert.ToBoolean(Requests.Rows[i]["Changed"]);
                    rqstConfig.Add(curParam);
                }
            }
            return rqstConfig;
        }
        #endregion Interface methods
    }
}
