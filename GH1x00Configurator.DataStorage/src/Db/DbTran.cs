/*
 * Binds a SQL Server Compact transaction to the CoreDbTran base, typed with SqlCeTransaction and
 * SqlCeConnection.
 */
namespace GH1x00Configurator.DataStorage.Db
{
    using System.Data.SqlServerCe;
    using Jalterex.Persistance;

    internal class DbTran: CoreDbTran<SqlCeTransaction, SqlCeConnection>
    {
        public DbTran(SqlCeTransaction transaction)
            : base(transaction)
        {
        }
    }
}
