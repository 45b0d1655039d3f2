// Stand-in for SQL Server Compact: the provider's exception, wrapping the SQLite error underneath.
using System.Data.Common;
using Mono.Data.Sqlite;

namespace System.Data.SqlServerCe
{
    [Serializable]
    public sealed class SqlCeException : DbException
    {
        internal SqlCeException(string message, Exception innerException)
            : base(message, innerException)
        {
        }

        /// <summary>Runs a call into SQLite and turns its errors into SqlCeException.</summary>
        internal static T Wrap<T>(Func<T> call)
        {
            try
            {
                return call();
            }
            catch (SqliteException ex)
            {
                throw new SqlCeException(ex.Message, ex);
            }
        }
    }
}
