/*
 * Exposes one shared settings object whose typed properties read and write user-scoped values
 * through a string-keyed indexer inherited from the base class. Each property pairs a getter that
 * unboxes the stored object with a setter that stores the new value under the same key. The
 * DefaultSettingValue attribute supplies the text used when no value has been stored yet. Most
 * entries are boolean flags whose names start with XpPanel and end with Expanded, AlarmMethod is
 * an integer, and AskFormWarningShow is a flag. Callers share state by going through Default.
 */
using System.Configuration;
using Jalterex.Configuration;


namespace Device
{
    public class AppConfig : TAppUICultureSettingsBase
    {
        /// <summary>
        /// Created once when the type is initialized; every read of Default returns this same
        /// object, so a value set through it is seen by all other code that uses Default.
        /// </summary>
        private static AppConfig instance = new AppConfig();
        /// <summary>
        /// Hands back the shared instance instead of constructing one; an AppConfig made with new
        /// is a separate object, and its unsaved changes are not visible through Default.
        /// </summary>
        public static AppConfig Default
        {
            get
            {
                return instance;
            }
        }



        /// <summary>
        /// The default is the string "true", which is converted to bool, so before any value is
        /// stored this getter returns true.
        /// </summary>
        [UserScopedSetting]
        [DefaultSettingValue("true")]
        public bool XpPanelPeriodicalTrackingExpanded
        {
            get
            {
                // The key must match the one used in the setter, character for character. The cast
                // unboxes the stored object, so a non-bool stored under this key would throw
                // InvalidCastException.
                return (bool)this["XpPanelPeriodicalTrackingExpanded"];
            }
            set
            {
                // Writes under the same key the getter reads, so a value set here is what the next
                // get returns on this instance.
                this["XpPanelPeriodicalTrackingExpanded"] = value;
            }
        }

        /// <summary>
        /// Attribute order has no effect. Like the flag above, this one starts out true.
        /// </summary>
        [DefaultSettingValue("true")]
        [UserScopedSetting]
        public bool XpPanelPeriodicalTrackingbySMSExpanded
        {
            get
            {
                return (bool)this["XpPanelPeriodicalTrackingbySMSExpanded"];
            }
            set
            {
                this["XpPanelPeriodicalTrackingbySMSExpanded"] = value;
            }
        }

        /// <summary>
        /// Defaults to false, so the getter returns false until true is assigned.
        /// </summary>
        [UserScopedSetting]
        [DefaultSettingValue("false")]
        public bool XpPanelAGPSExpanded
        {
            get
            {
                return (bool)this["XpPanelAGPSExpanded"];
            }
            set
            {
                this["XpPanelAGPSExpanded"] = value;
            }
        }

        /// <summary>
        /// Starts out false like the flag above. Each flag has its own key, so changing one never
        /// changes another.
        /// </summary>
        [UserScopedSetting]
        [DefaultSettingValue("false")]
        public bool XpPanelFilterExpanded
        {
            get
            {
                return (bool)this["XpPanelFilterExpanded"];
            }
            set
            {
                this["XpPanelFilterExpanded"] = value;
            }
        }

        /// <summary>
        /// The three alarm flags (by GPRS, SMS and call) each default to true and are stored under
        /// separate keys, so they can differ from one another.
        /// </summary>
        [UserScopedSetting]
        [DefaultSettingValue("true")]
        public bool XpPanelAlarmByGprsExpanded
        {
            get
            {
                return (bool)this["XpPanelAlarmByGprsExpanded"];
            }
            set
            {
                this["XpPanelAlarmByGprsExpanded"] = value;
            }
        }

        [DefaultSettingValue("true")]
        [UserScopedSetting]
        public bool XpPanelAlarmBySmsExpanded
        {
            get
            {
                return (bool)this["XpPanelAlarmBySmsExpanded"];
            }
            set
            {
                this["XpPanelAlarmBySmsExpanded"] = value;
            }
        }

        [DefaultSettingValue("true")]
        [UserScopedSetting]
        public bool XpPanelAlarmByCallExpanded
        {
            get
            {
                return (bool)this["XpPanelAlarmByCallExpanded"];
            }
            set
            {
                this["XpPanelAlarmByCallExpanded"] = value;
            }
        }

        /// <summary>
        /// Unlike the flags around it, this setting is an int: the text "0" is parsed to 0. Through
        /// this setter only ints are stored, which matches the unboxing cast in the getter. A value
        /// of another numeric type stored under this key elsewhere, such as a long, would make that
        /// cast throw.
        /// </summary>
        [UserScopedSetting]
        [DefaultSettingValue("0")]
        public int AlarmMethod
        {
            get
            {
                return (int)this["AlarmMethod"];
            }
            set
            {
                this["AlarmMethod"] = value;
            }
        }

        /// <summary>
        /// Defaults to false, unlike the DataServer flag that follows, which defaults to true.
        /// </summary>
        [UserScopedSetting]
        [DefaultSettingValue("false")]
        public bool XpPanelDataPointExpanded
        {
            get
            {
                return (bool)this["XpPanelDataPointExpanded"];
            }
            set
            {
                this["XpPanelDataPointExpanded"] = value;
            }
        }

        /// <summary>
        /// This flag and the next three (LocalTime, DeviceTime, ActionOnCall) all default to true.
        /// </summary>
        [UserScopedSetting]
        [DefaultSettingValue("true")]
        public bool XpPanelDataServerExpanded
        {
            get
            {
                return (bool)this["XpPanelDataServerExpanded"];
            }
            set
            {
                this["XpPanelDataServerExpanded"] = value;
            }
        }

        [UserScopedSetting]
        [DefaultSettingValue("true")]
        public bool XpPanelLocalTimeExpanded
        {
            get
            {
                return (bool)this["XpPanelLocalTimeExpanded"];
            }
            set
            {
                this["XpPanelLocalTimeExpanded"] = value;
            }
        }

        [UserScopedSetting]
        [DefaultSettingValue("true")]
        public bool XpPanelDeviceTimeExpanded
        {
            get
            {
                return (bool)this["XpPanelDeviceTimeExpanded"];
            }
            set
            {
                this["XpPanelDeviceTimeExpanded"] = value;
            }
        }

        [UserScopedSetting]
        [DefaultSettingValue("true")]
        public bool XpPanelActionOnCallExpanded
        {
            get
            {
                return (bool)this["XpPanelActionOnCallExpanded"];
            }
            set
            {
                this["XpPanelActionOnCallExpanded"] = value;
            }
        }

        /// <summary>
        /// From here through GSMSecurity, every flag defaults to false and returns false until set.
        /// </summary>
        [DefaultSettingValue("false")]
        [UserScopedSetting]
        public bool XpPanelAutoAnswerExpanded
        {
            get
            {
                return (bool)this["XpPanelAutoAnswerExpanded"];
            }
            set
            {
                this["XpPanelAutoAnswerExpanded"] = value;
            }
        }

        [UserScopedSetting]
        [DefaultSettingValue("false")]
        public bool XpPanelRoamingExpanded
        {
            get
            {
                return (bool)this["XpPanelRoamingExpanded"];
            }
            set
            {
                this["XpPanelRoamingExpanded"] = value;
            }
        }

        /// <summary>
        /// Same pattern as the others: the getter and setter share the key string, and renaming
        /// only one of them would split reads from writes.
        /// </summary>
        [UserScopedSetting]
        [DefaultSettingValue("false")]
        public bool XpPanelSMSRequestsExpanded
        {
            get
            {
                return (bool)this["XpPanelSMSRequestsExpanded"];
            }
            set
            {
                this["XpPanelSMSRequestsExpanded"] = value;
            }
        }

        [UserScopedSetting]
        [DefaultSettingValue("false")]
        public bool XpPanelSoundsSpeakerExpanded
        {
            get
            {
                return (bool)this["XpPanelSoundsSpeakerExpanded"];
            }
            set
            {
                this["XpPanelSoundsSpeakerExpanded"] = value;
            }
        }

        [UserScopedSetting]
        [DefaultSettingValue("false")]
        public bool XpPanelSMSNotificationsExpanded
        {
            get
            {
                return (bool)this["XpPanelSMSNotificationsExpanded"];
            }
            set
            {
                this["XpPanelSMSNotificationsExpanded"] = value;
            }
        }

        [UserScopedSetting]
        [DefaultSettingValue("false")]
        public bool XpPanelKeyboardTonesExpanded
        {
            get
            {
                return (bool)this["XpPanelKeyboardTonesExpanded"];
            }
            set
            {
                this["XpPanelKeyboardTonesExpanded"] = value;
            }
        }

        [UserScopedSetting]
        [DefaultSettingValue("false")]
        public bool XpPanelAlarmExpanded
        {
            get
            {
                return (bool)this["XpPanelAlarmExpanded"];
            }
            set
            {
                this["XpPanelAlarmExpanded"] = value;
            }
        }

        [UserScopedSetting]
        [DefaultSettingValue("false")]
        public bool XpPanelParkingExpanded
        {
            get
            {
                return (bool)this["XpPanelParkingExpanded"];
            }
            set
            {
                this["XpPanelParkingExpanded"] = value;
            }
        }

        [UserScopedSetting]
        [DefaultSettingValue("false")]
        public bool XpPanelVibrationExpanded
        {
            get
            {
                return (bool)this["XpPanelVibrationExpanded"];
            }
            set
            {
                this["XpPanelVibrationExpanded"] = value;
            }
        }


        /// <summary>
        /// Defaults to false. An explicit true assigned to it does not affect the neighboring
        /// flags.
        /// </summary>
        [UserScopedSetting]
        [DefaultSettingValue("false")]
        public bool XpPanelBatteryExpanded
        {
            get
            {
                return (bool)this["XpPanelBatteryExpanded"];
            }
            set
            {
                this["XpPanelBatteryExpanded"] = value;
            }
        }

        [UserScopedSetting]
        [DefaultSettingValue("false")]
        public bool XpPanelNumberExpanded
        {
            get
            {
                return (bool)this["XpPanelNumberExpanded"];
            }
            set
            {
                this["XpPanelNumberExpanded"] = value;
            }
        }

        [UserScopedSetting]
        [DefaultSettingValue("false")]
        public bool XpPanelGSMSecurityExpanded
        {
            get
            {
                return (bool)this["XpPanelGSMSecurityExpanded"];
            }
            set
            {
                this["XpPanelGSMSecurityExpanded"] = value;
            }
        }

        /// <summary>
        /// Returns to a true default, as does the SmsNotifXp flag after it.
        /// </summary>
        [UserScopedSetting]
        [DefaultSettingValue("true")]
        public bool XpPanelSmsTemperatureXpExpanded
        {
            get
            {
                return (bool)this["XpPanelSmsTemperatureXpExpanded"];
            }
            set
            {
                this["XpPanelSmsTemperatureXpExpanded"] = value;
            }
        }

        [UserScopedSetting]
        [DefaultSettingValue("true")]
        public bool XpPanelSmsNotifXpExpanded
        {
            get
            {
                return (bool)this["XpPanelSmsNotifXpExpanded"];
            }
            set
            {
                this["XpPanelSmsNotifXpExpanded"] = value;
            }
        }

        /// <summary>
        /// This is not a panel flag. It defaults to true, so the getter reports true until false is
        /// assigned.
        /// </summary>
        [UserScopedSetting]
        [DefaultSettingValue("true")]
        public bool AskFormWarningShow
        {
            get
            {
                return (bool)this["AskFormWarningShow"];
            }
            set
            {
                this["AskFormWarningShow"] = value;
            }
        }
    }
}
