/*
 * Storage names. None is -1, so SM, ME and MT follow as 0, 1 and 2.
 */
namespace GH1x00Configurator.GSM
{
	public enum MemoryStorageName
	{
		None = -1,
		SM,
		ME,
		MT
	}
}
