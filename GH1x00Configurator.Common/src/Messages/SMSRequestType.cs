/*
 * SMS request kinds numbered 0 to 18 in order; the first five match SMSFunction's INF to FIX
 * values.
 */
namespace GH1x00Configurator.Common.Messages
{
	public enum SMSRequestType : int
	{
		INF = 0,
		MN = 1,
		GEO = 2,
		LIVE = 3,
		FIX = 4,
		AlarmOn = 5,
		AlarmOff = 6,
		SPY = 7,
		Track = 8,
		TrackOn = 9,
		TrackOff = 10,
		Reset = 11,
		OFF = 12,
		CFG = 13,
		Battery = 14,
		Fall = 15,
		NoMotion = 16,
		Cross = 17,
		ConfigFile = 18,
    }
}
