/*
 * Defines the contract for a parsed SMS reply from a device, carrying its identity, time, position
 * fix, satellite count, battery and signal readings, active profile and geofence. The reply is
 * classified by both a data type and a response type.
 */
using System;
using System.Windows.Forms;
using GH1x00Configurator.GSM;

namespace GH1x00Configurator
{
    public interface ISmsResponse
    {
        string ID { get; set; }
        String Imei { get; set; }
        String Time { get; set; }
        /// <summary>
        /// The message object itself sits beside the fields read from it.
        /// </summary>
        SmsMessage Message { get; set; }
        double Latitude { get; set; }
        double Longitude { get; set; }
        int Satellites { get; set; }
        String Cell { get; set; }
        int BatLevel { get; set; }
        String BatStatus { get; set; }
        String Version { get; set; }
        int SignalLevel { get; set; }
        int ActiveProfile { get; set; }
        SmsResponseDataType SmsResponseDataType { get; set; }
        int Operator { get; set; }
        String Geofence { get; set; }
        Int32 Live { get; set; }
        SmsResponseType SmsResponseType { get; set; }

        /// <summary>
        /// Each implementation decides how the reply appears on a map.
        /// </summary>
        void ShowOnMap();
    }
}
