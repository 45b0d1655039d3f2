/*
 * Data bits per character. Each value equals its count, from Four through Eight.
 */
namespace GH1x00Configurator.GSM
{
	public enum DataBits
	{
		Four = 4,
		Five = 5,
		Six = 6,
		Seven = 7,
		Eight = 8
	}
}
