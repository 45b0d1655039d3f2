// Stand-in for SQL Server Compact: the engine that creates, verifies, repairs and shrinks the database file (SQLite).
using System.IO;
using Mono.Data.Sqlite;

namespace System.Data.SqlServerCe
{
    public sealed class SqlCeEngine : IDisposable
    {
        readonly string _connectionString;

        public SqlCeEngine(string connectionString)
        {
            _connectionString = connectionString;
        }

        /// <summary>Creates the database file; it must not exist yet.</summary>
        public void CreateDatabase()
        {
            string path = SqlCeConnection.FilePath(_connectionString);
            if (File.Exists(path))
                throw new SqlCeException("The database file already exists: " + path, null);
            Execute(SqlCeConnection.ToSqlite(_connectionString, false), "PRAGMA user_version = 0");
        }

        /// <summary>True when SQLite's integrity check finds the file sound.</summary>
        public bool Verify()
        {
            try
            {
                return "ok".Equals(Execute(SqlCeConnection.ToSqlite(_connectionString, true), "PRAGMA integrity_check"));
            }
            catch (SqlCeException ex) when (ex.InnerException is SqliteException && File.Exists(SqlCeConnection.FilePath(_connectionString)))
            {
                return false;
            }
        }

        /// <summary>Rebuilds the file from the rows SQLite can read, in place or into the file of connectionString.</summary>
        public void Repair(string connectionString, RepairOption options)
        {
            string source = SqlCeConnection.FilePath(_connectionString);
            string target = connectionString == null ? source : SqlCeConnection.FilePath(connectionString);
            Execute(SqlCeConnection.ToSqlite(_connectionString, true),
                target == source ? "VACUUM" : "VACUUM INTO '" + target.Replace("'", "''") + "'");
        }

        /// <summary>Reclaims the space of deleted rows.</summary>
        public void Shrink()
        {
            Execute(SqlCeConnection.ToSqlite(_connectionString, true), "VACUUM");
        }

        public void Dispose()
        {
        }

        static object Execute(string sqliteConnectionString, string sql)
        {
            return SqlCeException.Wrap(() =>
            {
                using (var connection = new SqliteConnection(sqliteConnectionString))
                {
                    connection.Open();
                    using (SqliteCommand cmd = connection.CreateCommand())
                    {
                        cmd.CommandText = sql;
                        return cmd.ExecuteScalar();
                    }
                }
            });
        }
    }
}
