using System;

namespace GH1x00Configurator
{
    public enum SmsResponseType
    {
        None,
        Fixture,
        Alarm,
        Geofence,
        Information,
        Cross
    }

    /// <summary>
    /// Flag values are distinct powers of two, so several data kinds combine in one value.
    /// </summary>
    [Flags]
    public enum SmsResponseDataType
    {
        None = 0x0,
        Location = 0x1,
        Operator = 0x2,
        Cell = 0x4,
        SignalLevel = 0x8,
        BatteryLevel = 0x10,
        Geofence = 0x20,
        Version = 0x40,
        Profile = 0x80,
        Live = 0x100
    }
}
