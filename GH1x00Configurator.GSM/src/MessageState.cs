/*
 * Message states valued 0 to 3, from Unsent through Read.
 */
namespace GH1x00Configurator.GSM
{
	public enum MessageState
	{
		Unsent,
		Sent,
		Delivered,
		Read
	}
}
