/*
 * Three members, mem1 to mem3, valued 0, 1 and 2 in order.
 */
namespace GH1x00Configurator.GSM
{
	public enum MemoryStorageType
	{
		mem1,
		mem2,
		mem3
	}
}
