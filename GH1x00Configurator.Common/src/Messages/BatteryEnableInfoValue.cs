/*
 * Battery info setting stored as a short, from Off (0) to DecreasingIncreasingFull (3).
 */
namespace GH1x00Configurator.Common.Messages
{
	public enum BatteryEnableInfoValue : short
	{
		Off = 0,
		Decreasing = 1,
		DecreasingFull = 2,
		DecreasingIncreasingFull = 3
	}
}
