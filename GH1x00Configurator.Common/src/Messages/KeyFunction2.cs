/*
 * Second set of key function codes, out of numeric order: mode codes 25–29 follow call-control
 * codes 59–69.
 */
namespace GH1x00Configurator.Common.Messages
{
	public enum KeyFunction2
	{
		None = 0x00000000,
		LoudSpeakerAnswer = 59,
		VolumeUp = 60,
		VolumeDown = 61,
		MuteOn = 62,
		MuteOff = 63,
		HangUp = 64,
		Answer = 66,
		LoudSpeakerSwitch = 69,
		GoToCallMode = 25,
		GoToCommandMode = 26,
		ResetMode = 27,
		Beep = 28,
		CallNumber = 29
	}
}
