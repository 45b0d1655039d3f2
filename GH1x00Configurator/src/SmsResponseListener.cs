/*
 * Defines the fields of a reply received by SMS, and a bit flag set naming which kinds of data
 * such a reply carries.
 */
using System;
using GH1x00Configurator.GSM;

namespace GH1x00Configurator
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

		SmsResponseType SmsResponseType { get; set; }

		void ShowOnMap();
	}

	/// <summary>
	/// Each value is its own bit, so several combine, for example Location | Cell gives 0x0005;
	/// None means no data.
	/// </summary>
	[Flags]
	public enum SmsResponseDataType
	{
		None = 0x0000,
		Location = 0x0001,
		Operator = 0x0002,
		Cell = 0x0004,
		SignalLevel = 0x0008,
		BatteryLevel = 0x0010,
		Geofence = 0x0020,
		Version = 0x0040,
		Profile = 0x0080,
		Live = 0x0100,
	}
}
