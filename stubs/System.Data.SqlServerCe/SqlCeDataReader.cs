// Stand-in for SQL Server Compact: a data reader over SQLite that types columns by their declared SQL type, with Seek on an index.
using System.Collections;
using System.Data.Common;
using System.Globalization;
using Mono.Data.Sqlite;

namespace System.Data.SqlServerCe
{
    public sealed class SqlCeDataReader : DbDataReader
    {
        readonly SqlCeConnection _connection;
        readonly SqliteCommand _command;
        readonly SqliteDataReader _reader;
        readonly string[] _indexColumns;
        bool _onSoughtRow;

        internal SqlCeDataReader(SqlCeConnection connection, SqliteCommand command, SqliteDataReader reader, string[] indexColumns)
        {
            _connection = connection;
            _command = command;
            _reader = reader;
            _indexColumns = indexColumns;
        }

        /// <summary>
        /// FirstEqual: moves to the first row whose index keys equal the values; the next Read stays on it.
        /// </summary>
        public bool Seek(DbSeekOptions dbSeekOptions, params object[] index)
        {
            // SQL Server Compact positions the reader through the index. This stub ignores
            // dbSeekOptions and only scans forward from the current row, so it never finds rows
            // already read.
            while (Read())
            {
                bool equal = true;
                for (int i = 0; i < index.Length && equal; i++)
                {
                    object value = GetValue(GetOrdinal(_indexColumns[i]));
                    equal = !(value is DBNull) && value.Equals(Convert.ChangeType(index[i], value.GetType(), CultureInfo.InvariantCulture));
                }
                if (equal)
                    return _onSoughtRow = true;
            }
            return false;
        }

        public override bool Read()
        {
            if (_onSoughtRow)
            {
                _onSoughtRow = false;
                return true;
            }
            return SqlCeException.Wrap(() => _reader.Read());
        }

        /// <summary>The .NET type of a column from its declared SQL type (INT is Int32, TINYINT Byte, FLOAT Double ...).</summary>
        public override Type GetFieldType(int ordinal)
        {
            string declared = (_reader.GetDataTypeName(ordinal) ?? string.Empty).ToUpperInvariant();
            int paren = declared.IndexOf('(');
            switch (paren < 0 ? declared : declared.Substring(0, paren).Trim())
            {
                case "INTEGER": return _connection.IdentityType(GetName(ordinal)) ?? typeof(long);
                case "INT": return typeof(int);
                case "BIGINT": return typeof(long);
                case "TINYINT": return typeof(byte);
                case "BIT": return typeof(bool);
                case "FLOAT": return typeof(double);
                case "DATETIME": return typeof(DateTime);
                case "NVARCHAR": return typeof(string);
                case "NCHAR": return typeof(string);
                default: return _reader.GetFieldType(ordinal);
            }
        }

        public override object GetValue(int ordinal)
        {
            object value = _reader.GetValue(ordinal);
            Type type = GetFieldType(ordinal);
            return value is DBNull || value.GetType() == type ? value : Convert.ChangeType(value, type, CultureInfo.InvariantCulture);
        }

        public override int GetValues(object[] values)
        {
            int count = Math.Min(values.Length, FieldCount);
            for (int i = 0; i < count; i++)
                values[i] = GetValue(i);
            return count;
        }

        /// <summary>One row per column: ColumnName, ColumnOrdinal, DataType.</summary>
        public override DataTable GetSchemaTable()
        {
            // SQL Server Compact's schema table has many more columns, such as ColumnSize and
            // AllowDBNull. This stub fills only these three.
            var schema = new DataTable("SchemaTable") { Locale = CultureInfo.InvariantCulture };
            schema.Columns.Add("ColumnName", typeof(string));
            schema.Columns.Add("ColumnOrdinal", typeof(int));
            schema.Columns.Add("DataType", typeof(Type));
            for (int i = 0; i < FieldCount; i++)
                schema.Rows.Add(GetName(i), i, GetFieldType(i));
            return schema;
        }

        public override void Close()
        {
            _reader.Close();
            _command.Dispose();
        }

        public override int FieldCount => _reader.FieldCount;
        public override bool HasRows => _onSoughtRow || _reader.HasRows;
        public override bool IsClosed => _reader.IsClosed;
        public override int RecordsAffected => _reader.RecordsAffected;
        public override int Depth => 0;
        public override object this[int ordinal] => GetValue(ordinal);
        public override object this[string name] => GetValue(GetOrdinal(name));
        public override string GetName(int ordinal) => _reader.GetName(ordinal);
        public override int GetOrdinal(string name) => _reader.GetOrdinal(name);
        public override string GetDataTypeName(int ordinal) => _reader.GetDataTypeName(ordinal);
        public override bool IsDBNull(int ordinal) => _reader.IsDBNull(ordinal);
        public override bool NextResult() => SqlCeException.Wrap(() => _reader.NextResult());
        public override IEnumerator GetEnumerator() => new DbEnumerator(this);
        public override bool GetBoolean(int ordinal) => (bool)GetValue(ordinal);
        public override byte GetByte(int ordinal) => (byte)GetValue(ordinal);
        public override char GetChar(int ordinal) => (char)GetValue(ordinal);
        public override DateTime GetDateTime(int ordinal) => (DateTime)GetValue(ordinal);
        public override decimal GetDecimal(int ordinal) => Convert.ToDecimal(GetValue(ordinal), CultureInfo.InvariantCulture);
        public override double GetDouble(int ordinal) => (double)GetValue(ordinal);
        public override float GetFloat(int ordinal) => Convert.ToSingle(GetValue(ordinal), CultureInfo.InvariantCulture);
        public override Guid GetGuid(int ordinal) => (Guid)GetValue(ordinal);
        public override short GetInt16(int ordinal) => (short)GetValue(ordinal);
        public override int GetInt32(int ordinal) => (int)GetValue(ordinal);
        public override long GetInt64(int ordinal) => (long)GetValue(ordinal);
        public override string GetString(int ordinal) => (string)GetValue(ordinal);
        public override long GetBytes(int ordinal, long dataOffset, byte[] buffer, int bufferOffset, int length) => _reader.GetBytes(ordinal, dataOffset, buffer, bufferOffset, length);
        public override long GetChars(int ordinal, long dataOffset, char[] buffer, int bufferOffset, int length) => _reader.GetChars(ordinal, dataOffset, buffer, bufferOffset, length);
    }
}
