/*
 * Defines the user-scoped settings the configurator persists through one shared AppConfig
 * instance, together with the SMS event flags and per-modem options those settings hold. Each
 * property reads and writes the base class's indexer under a key equal to its own name, with
 * defaults given by DefaultSettingValue. Per-modem options live in a ModemItemConfigList,
 * serialized as XML, where entries are identified by IMEI alone. SmsTypeConverter turns a
 * combination of SmsEventType flags into the list of SmsResponseType values it covers.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Configuration;
using GH1x00Configurator.GUI;
using Jalterex.Configuration;

namespace GH1x00Configurator
{
    /// <summary>
    /// Bit values, so events combine with | and are tested with &amp;; e.g. Alarm | Geofence is
    /// 0x05.
    /// </summary>
    public enum SmsEventType
    {
        None = 0x00,
        Alarm = 0x01,
        Fixture = 0x02,
        Geofence = 0x04,
        Information = 0x08
    }

    /// <summary>
    /// Static helper only; the private constructor prevents instances.
    /// </summary>
    internal sealed class SmsTypeConverter
    {
        private SmsTypeConverter() { }

        /// <summary>
        /// Always puts None first, then one entry per set flag in the fixed order Alarm, Fixture,
        /// Geofence, Information. For 0x05 (Alarm | Geofence) the result is None, Alarm, Geofence;
        /// for None it is just None.
        /// </summary>
        public static ICollection<SmsResponseType> GetSmsResponseTypes(SmsEventType smsEventType)
        {
            List<SmsResponseType> types = new List<SmsResponseType>();
            if(true) types.Add(SmsResponseType.None);
            if ((smsEventType & SmsEventType.Alarm) == SmsEventType.Alarm) types.Add(SmsResponseType.Alarm);
            if ((smsEventType & SmsEventType.Fixture) == SmsEventType.Fixture) types.Add(SmsResponseType.Fixture);
            if ((smsEventType & SmsEventType.Geofence) == SmsEventType.Geofence) types.Add(SmsResponseType.Geofence);
            if ((smsEventType & SmsEventType.Information) == SmsEventType.Information) types.Add(SmsResponseType.Information);
            return types;
        }
    }

    /// <summary>
    /// Per-modem settings addressed by IMEI through an extra indexer; the int indexer inherited
    /// from List still works by position.
    /// </summary>
    public class ModemItemConfigList : List<ModemItemConfig>
    {
        internal ModemItemConfigList() { }

        internal ModemItemConfigList(IEnumerable<ModemItemConfig> collection) : base(collection) { }

        internal ModemItemConfigList(int capacity) : base(capacity) { }

        /// <summary>
        /// Getting returns null when no entry has this IMEI. Setting replaces an existing entry by
        /// removing it and appending the new value at the end, so its position changes; without a
        /// match it just appends. The key is not checked against value.Imei.
        /// </summary>
        internal ModemItemConfig this[long imei]
        {
            get { return Find(imei); }
            set
            {
                ModemItemConfig config = Find(imei);
                if(config == null)
                {
                    Add(value);
                }
                else
                {
                    Remove(config);
                    Add(value);
                }
            }
        }

        /// <summary>
        /// Linear scan returning the first entry whose Imei matches, or null.
        /// </summary>
        private ModemItemConfig Find(long imei)
        {
            foreach (ModemItemConfig config in this)
            {
                if (config.Imei == imei)
                {
                    return config;
                }
            }

            return null;
        }
    }
    /// <summary>
    /// Options for one modem keyed by its IMEI. The public parameterless constructor and public
    /// read/write properties let XmlSerializer rebuild it when the settings are loaded.
    /// </summary>
    public class ModemItemConfig
    {
        private long imei;
        private bool moveSmsToComputer;

        public ModemItemConfig() { }

        public ModemItemConfig(long imei, bool moveSmsToComputer)
            : this()
        {
            this.imei = imei;
            this.moveSmsToComputer = moveSmsToComputer;
        }

        public bool MoveSmsTocomputer
        {
            get { return this.moveSmsToComputer; }
            set { this.moveSmsToComputer = value; }
        }

        public long Imei
        {
            get { return this.imei; }
            set { this.imei = value; }
        }

        /// <summary>
        /// Equality uses only the IMEI, so two configs for the same modem are equal whatever their
        /// other options; List.Remove and Contains rely on this.
        /// </summary>
        public override bool Equals(object obj)
        {
            ModemItemConfig config = obj as ModemItemConfig;
            if (config != null)
            {
                if (this.imei == config.imei)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Casting the long IMEI to int keeps its low 32 bits in the default unchecked context, so
        /// distinct IMEIs may share a hash; Equals still separates them.
        /// </summary>
        public override int GetHashCode()
        {
            return (int)this.imei;
        }
    }

    /// <summary>
    /// Persisted user settings. Keys passed to the indexer must match the property names, since the
    /// setting attributes are declared on those properties.
    /// </summary>
    public class AppConfig : TAppUICultureSettingsBase
    {
        /// <summary>
        /// Created once when the class initializes and exposed through Default, so every caller
        /// reads and writes the same settings values.
        /// </summary>
        private static AppConfig instance = new AppConfig();

        public static AppConfig Default
        {
            get { return instance; }
        }

        [UserScopedSetting, DefaultSettingValue("")]
        public string Language
        {
            get { return (string)this["Language"]; }
            set { this["Language"] = value; }
        }

        [UserScopedSetting, DefaultSettingValue("")]
        public int MainFormTop
        {
            get { return (int)this["MainFormTop"]; }
            set { this["MainFormTop"] = value; }
        }

        [UserScopedSetting, DefaultSettingValue("")]
        public int MainFormLeft
        {
            get { return (int)this["MainFormLeft"]; }
            set { this["MainFormLeft"] = value; }
        }

        [UserScopedSetting, DefaultSettingValue("600")]
        public int MainFormHeight
        {
            get { return (int)this["MainFormHeight"]; }
            set { this["MainFormHeight"] = value; }
        }

        [UserScopedSetting, DefaultSettingValue("850")]
        public int MainFormWidth
        {
            get { return (int)this["MainFormWidth"]; }
            set { this["MainFormWidth"] = value; }
        }

        [UserScopedSetting, DefaultSettingValue("Normal")]
        public FormWindowState MainFormState
        {
            get { return (FormWindowState)this["MainFormState"]; }
            set { this["MainFormState"] = value; }
        }

        [UserScopedSetting]
        public string ActiveMapId
        {
            get { return (string)this["ActiveMapId"]; }
            set { this["ActiveMapId"] = value; }
        }

        [UserScopedSetting]
        public string ActiveProfileName
        {
            get { return (string)this["ActiveProfileName"]; }
            set { this["ActiveProfileName"] = value; }
        }

        [UserScopedSetting, DefaultSettingValue("OnlyWhenNotActive")]
        public NewSmsNotificationType NewSmsNotificationType
        {
            get { return (NewSmsNotificationType)this["NewSmsNotificationType"]; }
            set { this["NewSmsNotificationType"] = value; }
        }

        [UserScopedSetting, DefaultSettingValue("Ask")]
        public MoveSmsToComputerType MoveSmsToComputerType
        {
            get { return (MoveSmsToComputerType)this["MoveSmsToComputerType"]; }
            set { this["MoveSmsToComputerType"] = value; }
        }

        [UserScopedSetting, SettingsSerializeAs(SettingsSerializeAs.Xml)]
        public ModemItemConfigList ModemItemConfigs
        {
            // Creates and stores an empty list when none was loaded, so callers get a non-null
            // list and changes they make to it in place belong to the stored setting.
            get
            {
                if (this["ModemItemConfigs"] == null)
                {
                    this["ModemItemConfigs"] = new ModemItemConfigList();
                }

                return (ModemItemConfigList)this["ModemItemConfigs"];
            }
            set
            {
                this["ModemItemConfigs"] = value;
            }
        }

        /// <summary>
        /// Combination of SmsEventType flags; the default is None.
        /// </summary>
        [UserScopedSetting, DefaultSettingValue("None")]
        public SmsEventType AutomaticallyPopupSmsEvents
        {
            get { return (SmsEventType)this["AutomaticallyPopupSmsEvents"]; }
            set { this["AutomaticallyPopupSmsEvents"] = value; }
        }

        [UserScopedSetting, DefaultSettingValue("false")]
        public bool PlaySoundOnSmsEvent
        {
            get { return (bool)this["PlaySoundOnSmsEvent"]; }
            set { this["PlaySoundOnSmsEvent"] = value; }
        }

        [UserScopedSetting,DefaultSettingValue("")]
        public string SmsEventSoundFilePath
        {
            get { return ((System.Object)(this["SmsEventSoundFilePath"])).ToString(); }
            set { this["SmsEventSoundFilePath"] = value; } 
        }

        [UserScopedSetting, DefaultSettingValue("false")]
        public bool AutoConnectModem
        {
            get { return (bool)this["AutoConnectModem"]; }
            set {
                // Only an actual change writes the value and raises PropertyChanged, so listeners
                // are not notified when the same value is assigned again; the other setters here
                // raise nothing themselves.
                if ((bool)this["AutoConnectModem"] != value)
                {
                    this["AutoConnectModem"] = value;
                    OnPropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs("AutoConnectModem"));
                }
            }
        }

        [UserScopedSetting, DefaultSettingValue("false")]
        public bool AutoUpdateAGPS
        {
            get { return (bool)this["AutoUpdateAGPS"]; }
            set { this["AutoUpdateAGPS"] = value; }
        }

        [UserScopedSetting, DefaultSettingValue("false")]
        public bool MinimizeToTrayAfterStart
        {
            get { return (bool)this["MinimizeToTrayAfterStart"]; }
            set { this["MinimizeToTrayAfterStart"] = value; }
        }

        [UserScopedSetting, DefaultSettingValue("true")]
        public bool LogsFormPanelCollapsed
        {
            get { return (bool)this["LogsFormPanelCollapsed"]; }
            set { this["LogsFormPanelCollapsed"] = value; }
        }

        [UserScopedSetting, DefaultSettingValue("false")]
        public bool InitDeviceNotification
        {
            get { return (bool)base["InitDeviceNotification"]; }
            set { base["InitDeviceNotification"] = value; }
        }

        [UserScopedSetting, DefaultSettingValue("0")]
        public int NavigateMenuTabIndex
        {
            get
            {
                return (int)this["NavigateMenuTabIndex"];
            }
            set
            {
                this["NavigateMenuTabIndex"] = value;
            }
        }
    }
}
