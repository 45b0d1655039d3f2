/*
 * Function codes assignable to a key; hex literals hide decimals, e.g. PowerOff 0x50 is 80 and
 * Reset 0x51 is 81, as in CallFunction.
 */
namespace GH1x00Configurator.Common.Messages
{
 	public enum KeyFunction
	{
		None = 0x00000000,
		Authorisation = 1,
		Assistance = 0x00000002,
		Ident = 3,
		CallGprsContact = 4,
		GoToCommandMode = 6,
		GoToCallMode = 7,
		ButtonLight = 8,
		AlarmOn = 0x00000005,
		AlarmOff = 0x00000014,
		SmsTrackOn = 0x0000001E,
		SmsTrackOff = 0x0000001F,
		/// <summary>
		/// SmsTrackOn, SmsTrackOff and TrackSwitch run 30, 31, 32, as ManDown runs 45–47.
		/// </summary>
		TrackSwitch = 0x00000020,
		ActivateGprs = 0x00000028,
		ManDownOn = 45,
		ManDownOff = 46,
		ManDownSwitch = 47,
		NmeaOn = 50,
		NmeaOff = 51,
		NmeaSwitch = 52,
		PowerOff = 0x00000050,
		Reset = 0x00000051,
		ParkingOn = 90,
		ParkingOff = 91,
		ParkingSwitch = 92,
		Call = 100,
		Sms = 120
	}
}
