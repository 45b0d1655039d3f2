/*
 * SMS functions INF to FIX numbered 0 to 4, with None as -1.
 */
namespace GH1x00Configurator.Common.Messages
{
	public enum SMSFunction
	{
		None = -1,
		INF = 0x00000000,
		MN = 0x00000001,
		GEO = 0x00000002,
		LIVE = 0x00000003,
		FIX = 0x00000004

	}
}
