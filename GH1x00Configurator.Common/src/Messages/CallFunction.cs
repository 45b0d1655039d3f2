/*
 * Call-triggered function codes; literals mix decimal and hex, so ActivateGPRS 0x28 is 40 and
 * AlarmOff 0x16 is 22.
 */
namespace GH1x00Configurator.Common.Messages
{
	public enum CallFunction
	{
		None = 0x00000000,
		Call = 100,
		Sms = 120,		
		ActivateGPRS = 0x00000028,
		AlarmOn = 0x00000009,
		AlarmOff = 0x00000016,
		SmsTrackOn = 0x0000001E,
		SmsTrackOff = 0x0000001F,
		Spy = 75,
		Reset = 81,
		Off = 80,
		ParkingOn = 90,
		ParkingOff = 91,
		SilentCall = 76,
		GPSDataRequest = 77
	}
}
