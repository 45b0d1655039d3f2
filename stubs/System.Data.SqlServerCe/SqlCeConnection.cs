// Stand-in for SQL Server Compact: a connection to the database file, handed on to SQLite (Mono.Data.Sqlite).
using System.Collections.Generic;
using System.Data.Common;
using System.IO;
using System.Text.RegularExpressions;
using Mono.Data.Sqlite;

namespace System.Data.SqlServerCe
{
    public sealed class SqlCeConnection : DbConnection
    {
        // CREATE TABLE keeps the declared type of an IDENTITY column in a comment (see SqlCeCommand).
        static readonly Regex IdentityComment = new Regex(@"(\w+)\s+INTEGER\s*/\*(INT|BIGINT) IDENTITY\*/", RegexOptions.IgnoreCase);

        SqliteConnection _connection;
        Dictionary<string, Type> _identityTypes;

        /// <summary>SQLite reports no informational messages, so nothing raises this.</summary>
        public event SqlCeInfoMessageEventHandler InfoMessage;

        public SqlCeConnection(string connectionString)
        {
            ConnectionString = connectionString;
        }

        public override string ConnectionString { get; set; }

        public override string Database => string.Empty;

        public override string DataSource => FilePath(ConnectionString);

        public override string ServerVersion => Native.ServerVersion;

        public override ConnectionState State => _connection == null ? ConnectionState.Closed : _connection.State;

        internal SqliteConnection Native => _connection ?? (_connection = new SqliteConnection(ToSqlite(ConnectionString, true)));

        /// <summary>Opens the file (it must exist), with foreign keys enforced.</summary>
        public override void Open()
        {
            SqlCeException.Wrap(() =>
            {
                Native.Open();
                using (SqliteCommand cmd = Native.CreateCommand())
                {
                    cmd.CommandText = "PRAGMA foreign_keys = ON";
                    cmd.ExecuteNonQuery();
                    cmd.CommandText = "SELECT sql FROM sqlite_master WHERE type = 'table'";
                    _identityTypes = new Dictionary<string, Type>(StringComparer.OrdinalIgnoreCase);
                    using (SqliteDataReader reader = cmd.ExecuteReader())
                        while (reader.Read())
                            foreach (Match m in IdentityComment.Matches(reader.GetString(0)))
                                _identityTypes[m.Groups[1].Value] = m.Groups[2].Value.ToUpperInvariant() == "INT" ? typeof(int) : typeof(long);
                }
                return 0;
            });
        }

        public override void Close()
        {
            if (_connection != null)
                _connection.Close();
        }

        public new SqlCeTransaction BeginTransaction()
        {
            return (SqlCeTransaction)BeginDbTransaction(IsolationLevel.Unspecified);
        }

        protected override DbTransaction BeginDbTransaction(IsolationLevel isolationLevel)
        {
            return new SqlCeTransaction(this, SqlCeException.Wrap(() => Native.BeginTransaction()));
        }

        public new SqlCeCommand CreateCommand()
        {
            return new SqlCeCommand(null, this);
        }

        protected override DbCommand CreateDbCommand()
        {
            return CreateCommand();
        }

        public override void ChangeDatabase(string databaseName)
        {
            throw new NotSupportedException();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && _connection != null)
                _connection.Dispose();
            base.Dispose(disposing);
        }

        /// <summary>The type an IDENTITY column was declared with (SQLite stores it as INTEGER), or null.</summary>
        internal Type IdentityType(string column)
        {
            Type type = null;
            if (_identityTypes != null)
                _identityTypes.TryGetValue(column, out type);
            return type;
        }

        /// <summary>The file named by Data Source, with |DataDirectory| resolved and backslashes as path separators.</summary>
        internal static string FilePath(string connectionString)
        {
            var builder = new DbConnectionStringBuilder { ConnectionString = connectionString };
            string dataDirectory = AppDomain.CurrentDomain.GetData("DataDirectory") as string ?? AppDomain.CurrentDomain.BaseDirectory;
            return ((string)builder["Data Source"]).Replace("|DataDirectory|", dataDirectory).Replace('\\', Path.DirectorySeparatorChar);
        }

        /// <summary>The SQLite connection string for the same file; the Password is not used (no encryption).</summary>
        internal static string ToSqlite(string connectionString, bool failIfMissing)
        {
            var builder = new DbConnectionStringBuilder();
            builder["Data Source"] = FilePath(connectionString);
            builder["FailIfMissing"] = failIfMissing;
            return builder.ConnectionString;
        }
    }
}
