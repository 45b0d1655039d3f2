/*
 * Names six response kinds; None comes first, so an unset value defaults to None.
 */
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
}
