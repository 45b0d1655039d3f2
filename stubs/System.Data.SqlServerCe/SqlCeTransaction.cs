// Stand-in for SQL Server Compact: a transaction on a SqlCeConnection, handed on to SQLite.
using System.Data.Common;
using Mono.Data.Sqlite;

namespace System.Data.SqlServerCe
{
    public sealed class SqlCeTransaction : DbTransaction
    {
        readonly SqliteTransaction _transaction;
        SqlCeConnection _connection;

        internal SqlCeTransaction(SqlCeConnection connection, SqliteTransaction transaction)
        {
            _connection = connection;
            _transaction = transaction;
        }

        internal SqliteTransaction Native => _transaction;

        /// <summary>The connection that began the transaction; null once it is committed or rolled back.</summary>
        public new SqlCeConnection Connection => _connection;

        protected override DbConnection DbConnection => _connection;

        public override IsolationLevel IsolationLevel => _transaction.IsolationLevel;

        public override void Commit()
        {
            SqlCeException.Wrap(() => { _transaction.Commit(); return 0; });
            _connection = null;
        }

        public override void Rollback()
        {
            SqlCeException.Wrap(() => { _transaction.Rollback(); return 0; });
            _connection = null;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
                _transaction.Dispose();
            base.Dispose(disposing);
        }
    }
}
