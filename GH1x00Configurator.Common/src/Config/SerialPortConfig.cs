/*
 * Holds one serial port's user-scoped settings (port name, baud rate, framing, timeout,
 * handshake). Each setting is read and written by name through the base class indexer, and falls
 * back to the default given in its attribute. Subclasses choose the storage section by passing a
 * settings key to the protected constructor. GetSerialPortConfig maps a key string to the matching
 * subclass, so instances come only from that factory or from a subclass.
 */
using System;
using System.Configuration;
using System.IO.Ports;
using Jalterex.Configuration;

namespace GH1x00Configurator.Common.Config
{
    public class SerialPortConfig : TAppSettingsBase
    {
        /// <summary>
        /// Blocks construction without a settings key, so every instance is tied to a key supplied
        /// by a subclass.
        /// </summary>
        private SerialPortConfig()
        {

        }

        protected SerialPortConfig(string settingsKey)
            : base(settingsKey)
        {

        }

        [UserScopedSetting()]
        [DefaultSettingValue("COM1")]
        public String PortName
        {
            get
            {
                // Each getter casts the stored value to the property's type, so the indexer entry
                // must hold exactly that type or the cast throws InvalidCastException.
                return (string)this["PortName"];
            }
            set
            {
                this["PortName"] = value;
            }
        }

        [UserScopedSetting()]
        [DefaultSettingValue("115200")]
        public int BaudRate
        {
            get
            {
                return (int)this["BaudRate"];
            }
            set
            {
                this["BaudRate"] = value;
            }

        }

        [UserScopedSetting()]
        [DefaultSettingValue("8")]
        public int DataBits
        {
            get
            {
                return (int)this["DataBits"];
            }
            set
            {
                this["DataBits"] = value;
            }
        }

        [UserScopedSetting()]
        [DefaultSettingValue("None")]
        public Parity Parity
        {
            get
            {
                return (Parity)this["Parity"];
            }
            set
            {
                this["Parity"] = value;
            }
        }

        [UserScopedSetting()]
        [DefaultSettingValue("One")]
        public StopBits StopBits
        {
            get
            {
                return (StopBits)this["StopBits"];
            }
            set
            {
                this["StopBits"] = value;
            }
        }

        [UserScopedSetting()]
        [DefaultSettingValue("1000")]
        public int Timeout
        {
            get
            {
                return (int)this["Timeout"];
            }
            set
            {
                this["Timeout"] = value;
            }
        }

        [UserScopedSetting()]
        [DefaultSettingValue("None")]
        public Handshake Handshake
        {
            get
            {
                return (Handshake)this["Handshake"];
            }
            set
            {
                this["Handshake"] = value;
            }
        }

        /// <summary>
        /// Compares the key case-sensitively against the GPS and GSM keys and returns a new
        /// instance on each call. An unknown key yields null, and a null key throws because Equals
        /// is called on it.
        /// </summary>
        public static SerialPortConfig GetSerialPortConfig(String settingsKey)
        {
            if (settingsKey.Equals(GpsSerialPortConfig.SETTINGS_KEY, StringComparison.InvariantCulture))
            {
                return new GpsSerialPortConfig();
            }
            else if (settingsKey.Equals(GsmSerialPortConfig.SETTINGS_KEY, StringComparison.InvariantCulture))
            {
                return new GsmSerialPortConfig();
            }

            return null;
        }
    }
}
