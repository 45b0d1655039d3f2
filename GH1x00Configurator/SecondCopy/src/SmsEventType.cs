/*
 * Bit flags whose powers of two combine, e.g. Alarm | Geofence = 6.
 */
using System;

namespace GH1x00Configurator
{
    [Flags]
    public enum SmsEventType
    {
        None = 0,
        Fixture = 1,
        Alarm = 2,
        Geofence = 4,
        Information = 8
    }
}
