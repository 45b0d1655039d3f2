/*
 * Supplies SQL CE connections and transactions from DbLayer to the base persistence class, and
 * lets a shared connection replace the base one. Once AcceptSharedConnection runs, every
 * connection request returns the shared native connection until that connection raises Disposing.
 */
using System.Data.SqlServerCe;
using Jalterex.Persistance;

namespace GH1x00Configurator.DataStorage.Db
{
	abstract class DbObject : CoreDbObject<SqlCeTransaction, SqlCeConnection>
	{
		#region Private fields declarations

		DbSharedConnection _sharedConnection;

		#endregion

		#region Private methods

		protected override SqlCeTransaction CreateNewDbTransaction()
		{
			return DbLayer.StartTransaction();
		}

		protected override SqlCeConnection CreateNewDbConnection()
		{
			return DbLayer.NewConnection();
		}

		#endregion

		#region Protected methods

		protected ConnectionProxy GetConnectionProxy()
		{
			return new ConnectionProxy(GetDatabaseConnectionProxy());
		}

		protected TransactionProxy GetTransactionProxy(SqlCeConnection conn)
		{
			return new TransactionProxy(GetDatabaseTransactionProxy(conn));
		}

		protected ProxyDbConnection<SqlCeConnection> GetDatabaseConnectionProxy()
		{
			var nativeConnection = GetDatabaseConnection();
			var sharedConnection = _sharedConnection;
			// The proxy flag is true only outside an outer transaction and with no shared
			// connection, so a shared or transaction-bound connection is passed with false.
			return new ProxyDbConnection<SqlCeConnection>(nativeConnection,
				!IsInOuterTransaction 
				&& sharedConnection == null);
		}

		protected SqlCeConnection GetDatabaseConnection()
		{
			if (_sharedConnection != null)
				return _sharedConnection.NativeConnection;
			else
				return base.GetDatabaseConnection();
		}

		#endregion

		#region Internal methods

		/// <summary>
		/// Expects a non-null argument; the Disposing subscription clears the field so later calls
		/// fall back to the base connection.
		/// </summary>
		internal void AcceptSharedConnection(DbSharedConnection sharedConnection)
		{
			_sharedConnection = sharedConnection;
			_sharedConnection.Disposing +=
				SharedConnection_DisposingHandler;
		}

		#endregion

		#region Proxy event handlers

		private void SharedConnection_DisposingHandler(object sender, System.EventArgs e)
		{
			_sharedConnection = null;
		}

		#endregion
	}
}
