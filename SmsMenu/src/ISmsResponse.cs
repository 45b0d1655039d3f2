/*
 * Holds the fields read from one SMS reply, along with the message itself and a ShowOnMap action.
 * SmsResponseParser fills these fields. SmsResponseType holds the reply kind taken from the text's
 * prefix, and SmsResponseDataType collects flags for the fields that were found, such as Location,
 * Cell or BatteryLevel. Satellites, Alt, Angle, Speed and ExtPower get no flag.
 */
using System;

using GH1x00Configurator.GSM;

namespace SMSMenu
{
    public interface ISmsResponse
    {
        string ID { get; set; }
        string Imei { get; set; }
        string Time { get; set; }
        SmsMessage Message { get; set; }
        double Latitude { get; set; }
        double Longitude { get; set; }
        int Satellites { get; set; }
        string Cell { get; set; }
        int BatLevel { get; set; }
        string BatStatus { get; set; }
        string Version { get; set; }
        int SignalLevel { get; set; }
        int ActiveProfile { get; set; }
        SmsResponseDataType SmsResponseDataType { get; set; }
        int Operator { get; set; }
        string Geofence { get; set; }
        int Live { get; set; }
        int Cause { get; set; }
        string Alt { get; set; }
        string Angle { get; set; }
        string Speed { get; set; }
        string ExtPower { get; set; }
        SmsResponseType SmsResponseType { get; set; }
        void ShowOnMap();
    }
}
