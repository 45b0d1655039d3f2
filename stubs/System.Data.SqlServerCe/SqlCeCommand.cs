// Stand-in for SQL Server Compact: a command, translated to SQLite (IDENTITY, @@IDENTITY, TableDirect with an index range).
using System.Collections.Generic;
using System.Data.Common;
using System.Text.RegularExpressions;
using Mono.Data.Sqlite;

namespace System.Data.SqlServerCe
{
    public sealed class SqlCeCommand : DbCommand
    {
        // "INT IDENTITY(1, 1) PRIMARY KEY" becomes SQLite's auto-increment row id; the declared type stays in a comment.
        static readonly Regex Identity = new Regex(@"\b(INT|BIGINT)\s+IDENTITY\s*\(\s*1\s*,\s*1\s*\)\s+PRIMARY\s+KEY", RegexOptions.IgnoreCase);

        readonly SqlCeParameterCollection _parameters = new SqlCeParameterCollection();
        object[] _rangeStart;

        public SqlCeCommand()
        {
        }

        public SqlCeCommand(string commandText, SqlCeConnection connection)
        {
            CommandText = commandText;
            Connection = connection;
        }

        public override string CommandText { get; set; }

        public override int CommandTimeout { get; set; }

        public override CommandType CommandType { get; set; } = CommandType.Text;

        public override bool DesignTimeVisible { get; set; }

        public override UpdateRowSource UpdatedRowSource { get; set; } = UpdateRowSource.Both;

        /// <summary>With CommandType.TableDirect: the index the table is read through.</summary>
        public string IndexName { get; set; }

        public new SqlCeConnection Connection { get; set; }

        public new SqlCeTransaction Transaction { get; set; }

        public new SqlCeParameterCollection Parameters => _parameters;

        protected override DbConnection DbConnection
        {
            get { return Connection; }
            set { Connection = (SqlCeConnection)value; }
        }

        protected override DbTransaction DbTransaction
        {
            get { return Transaction; }
            set { Transaction = (SqlCeTransaction)value; }
        }

        protected override DbParameterCollection DbParameterCollection => _parameters;

        /// <summary>With DbRangeOptions.Match, TableDirect reads only the rows whose index keys equal startData.</summary>
        public void SetRange(DbRangeOptions dbRangeOptions, object[] startData, object[] endData)
        {
            // dbRangeOptions and endData are ignored here, so every range acts as an exact match
            // on startData. SQL Server Compact honors the range options and the end keys.
            _rangeStart = startData;
        }

        public override int ExecuteNonQuery()
        {
            using (SqliteCommand cmd = ToSqlite(out _))
                return SqlCeException.Wrap(() => cmd.ExecuteNonQuery());
        }

        public override object ExecuteScalar()
        {
            using (SqliteCommand cmd = ToSqlite(out _))
                return SqlCeException.Wrap(() => cmd.ExecuteScalar());
        }

        public new SqlCeDataReader ExecuteReader()
        {
            return ExecuteReader(CommandBehavior.Default);
        }

        public new SqlCeDataReader ExecuteReader(CommandBehavior behavior)
        {
            return (SqlCeDataReader)ExecuteDbDataReader(behavior);
        }

        protected override DbDataReader ExecuteDbDataReader(CommandBehavior behavior)
        {
            SqliteCommand cmd = ToSqlite(out string[] indexColumns);
            return new SqlCeDataReader(Connection, cmd, SqlCeException.Wrap(() => cmd.ExecuteReader(behavior)), indexColumns);
        }

        protected override DbParameter CreateDbParameter()
        {
            return new SqlCeParameter();
        }

        public override void Cancel()
        {
        }

        public override void Prepare()
        {
        }

        /// <summary>The SQLite command for this command's text, parameters and transaction.</summary>
        SqliteCommand ToSqlite(out string[] indexColumns)
        {
            SqliteCommand cmd = Connection.Native.CreateCommand();
            if (Transaction != null)
                cmd.Transaction = Transaction.Native;
            indexColumns = null;
            if (CommandType == CommandType.TableDirect)
            {
                string sql = "SELECT * FROM [" + CommandText + "]";
                if (IndexName != null)
                {
                    indexColumns = IndexColumns(cmd);
                    var range = new List<string>();
                    for (int i = 0; _rangeStart != null && i < _rangeStart.Length; i++)
                    {
                        range.Add("[" + indexColumns[i] + "] = @range" + i);
                        cmd.Parameters.Add(new SqliteParameter("@range" + i, _rangeStart[i]));
                    }
                    if (range.Count > 0)
                        sql += " WHERE " + string.Join(" AND ", range);
                    sql += " ORDER BY [" + string.Join("], [", indexColumns) + "]";
                }
                cmd.CommandText = sql;
                return cmd;
            }
            cmd.CommandText = Identity.Replace(CommandText, "INTEGER /*$1 IDENTITY*/ PRIMARY KEY AUTOINCREMENT")
                .Replace("@@IDENTITY", "last_insert_rowid()");
            foreach (SqlCeParameter parameter in _parameters)
                cmd.Parameters.Add(new SqliteParameter(parameter.ParameterName, parameter.DbType) { Value = parameter.Value ?? DBNull.Value });
            return cmd;
        }

        /// <summary>The key columns of IndexName, in index order.</summary>
        string[] IndexColumns(SqliteCommand cmd)
        {
            var columns = new List<string>();
            cmd.CommandText = "PRAGMA index_info('" + IndexName.Replace("'", "''") + "')";
            using (SqliteDataReader reader = SqlCeException.Wrap(() => cmd.ExecuteReader()))
                while (reader.Read())
                    columns.Add(reader.GetString(2));
            if (columns.Count == 0)
                throw new SqlCeException("The index does not exist: " + IndexName, null);
            return columns.ToArray();
        }
    }
}
