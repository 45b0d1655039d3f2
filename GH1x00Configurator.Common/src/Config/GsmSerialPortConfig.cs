/*
 * Serial port settings kept under the GSM modem settings key, which is passed to the base
 * constructor.
 */
namespace GH1x00Configurator.Common.Config
{
    public class GsmSerialPortConfig : SerialPortConfig
    {
        public GsmSerialPortConfig()
            : base(SETTINGS_KEY)
        {
        }

        public static readonly string SETTINGS_KEY = "GsmModemSerialPortOptions";
    }
}
