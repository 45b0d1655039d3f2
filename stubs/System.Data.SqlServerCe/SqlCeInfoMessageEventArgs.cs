// Stand-in for SQL Server Compact: the InfoMessage event's arguments, errors and handler.
using System.Collections.Generic;

namespace System.Data.SqlServerCe
{
    public delegate void SqlCeInfoMessageEventHandler(object sender, SqlCeInfoMessageEventArgs e);

    public sealed class SqlCeInfoMessageEventArgs : EventArgs
    {
        public string Message { get; }

        public SqlCeErrorCollection Errors { get; }
    }

    public sealed class SqlCeErrorCollection : List<SqlCeError>
    {
    }

    public sealed class SqlCeError
    {
    }
}
