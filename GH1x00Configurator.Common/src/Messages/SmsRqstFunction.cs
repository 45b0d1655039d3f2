/*
 * SMS-request function codes; the hex literals are decimal 8, 21, 26, 30, 31, 80, 81 and 40,
 * beside parking's 90 and 91.
 */
namespace GH1x00Configurator.Common.Messages
{
	public enum SmsRqstFunction
	{
		None = 0x00000000,
		AlarmOn = 0x00000008,
		AlarmOff = 0x00000015,
		AlarmCallTerminate = 0x0000001A,
		SmsTrackOn = 0x0000001E,
		SmsTrackOff = 0x0000001F,
		Off = 0x00000050,
		Reset = 0x00000051,
		ParkingOn = 90,
		ParkingOff = 91,
		ActivateGPRS = 0x00000028		
	}
}
