/*
 * Ways of handling long messages, valued 0 to 3 from Truncate through Concatenate.
 */
namespace GH1x00Configurator.GSM
{
	public enum LongMessage
	{
		Truncate,
		SimpleSplit,
		FormattedSplit,
		Concatenate
	}
}
