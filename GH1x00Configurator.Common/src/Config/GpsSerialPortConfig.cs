/*
 * Serial-port settings for the GPS connection. They are kept apart from other port settings
 * because the constructor hands the SerialPortConfig base its own SETTINGS_KEY.
 */
#region Using Directives
using Jalterex.Configuration;
#endregion

namespace GH1x00Configurator.Common.Config
{
    public class GpsSerialPortConfig : SerialPortConfig
    {
        #region Public Fields
        public static readonly string SETTINGS_KEY = "GpsSerialPortOptions";
        #endregion

        #region Constructors
        public GpsSerialPortConfig() : base(SETTINGS_KEY)
        {
        }
        #endregion
    }
}
