// Stand-in for SQL Server Compact: the option enums the callers use.
namespace System.Data.SqlServerCe
{
    public enum RepairOption
    {
        RecoverCorruptedRows = 1
    }

    public enum DbRangeOptions
    {
        Match = 64
    }

    public enum DbSeekOptions
    {
        FirstEqual = 0
    }
}
