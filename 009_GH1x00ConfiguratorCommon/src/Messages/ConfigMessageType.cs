namespace GH1x00Configurator.Common.Messages
{
	/// <summary>
	/// Identifies the configuration section of a message; 0 marks messages that are not
	/// configuration messages. The numeric values are used in device messages, so existing values
	/// must not be renumbered.
	/// </summary>
	public enum ConfigMessageType
	{
		NotConfigurationMessage = 0,
		Main = 1,
		MainSnd = 2,
		MainMic = 3,
		MainRqst = 4,
		GEN = 5,
		Pofile = 6,
		GPS = 7,
		PTS = 8,
		AGPS = 9,
		Filter = 10,
		Park = 11,
		GeoFence = 12,
		Alarm = 13,
		MD = 14,
		AM1 = 15,
		AM2 = 16,
		AM3 = 17,
		Keyboard = 18,
		KT = 19,
		KS = 20,
		GSM = 21,
		CIA = 22,
		AA = 23,
		AOC = 24,
		SMS = 25,
		GPRS = 26,
		APN = 27,
		Server = 28,
		NTFY = 29,
		MS = 30,
		PWD = 31,
		TIME = 32,
		DLS = 33,
		EL = 34,
		SF = 35,
		PD = 36,
		AD = 37,
		CT = 38,
		ST = 39,
		TEMP = 40,
		GEOZONE = 41,
		UNUSINGNED = 42,
		CRSHD = 43,
		MDEXTENDED = 44,
		DEVPSW = 45,
		RfZone = 46
	}
}
