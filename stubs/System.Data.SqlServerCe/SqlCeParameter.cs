// Stand-in for SQL Server Compact: a command parameter; its SqlDbType is handed on as the matching DbType.
using System.Data.Common;

namespace System.Data.SqlServerCe
{
    public sealed class SqlCeParameter : DbParameter
    {
        public SqlCeParameter()
        {
        }

        public SqlCeParameter(string parameterName, SqlDbType dbType)
        {
            ParameterName = parameterName;
            switch (dbType)
            {
                case SqlDbType.Int: DbType = DbType.Int32; break;
                case SqlDbType.BigInt: DbType = DbType.Int64; break;
                case SqlDbType.TinyInt: DbType = DbType.Byte; break;
                case SqlDbType.Bit: DbType = DbType.Boolean; break;
                case SqlDbType.Float: DbType = DbType.Double; break;
                case SqlDbType.DateTime: DbType = DbType.DateTime; break;
                default: DbType = DbType.String; break;
            }
        }

        public SqlCeParameter(string parameterName, SqlDbType dbType, int size, string sourceColumn)
            : this(parameterName, dbType)
        {
            Size = size;
            SourceColumn = sourceColumn;
        }

        public override DbType DbType { get; set; } = DbType.String;

        public override ParameterDirection Direction { get; set; } = ParameterDirection.Input;

        public override bool IsNullable { get; set; }

        public override string ParameterName { get; set; }

        public override int Size { get; set; }

        public override string SourceColumn { get; set; }

        public override bool SourceColumnNullMapping { get; set; }

        public override DataRowVersion SourceVersion { get; set; } = DataRowVersion.Current;

        public override object Value { get; set; }

        public override void ResetDbType()
        {
            DbType = DbType.String;
        }
    }
}
