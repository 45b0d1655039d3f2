/*
 * Enumerates SMS response data kinds as flags and response types.
 */
using System;

namespace SMSMenu
{
	/// <summary>
	/// Each nonzero value is one bit, so kinds combine bitwise.
	/// </summary>
	[Flags]
	public enum SmsResponseDataType
	{
		None = 0,
		Location = 1,
		Operator = 2,
		Cell = 4,
		SignalLevel = 8,
		BatteryLevel = 16,
		Geofence = 32,
		Version = 64,
		Profile = 128,
		Live = 256,
		Cause = 512
	}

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
