namespace GH1x00Configurator.DataStorage.Db
{
	using System;
	using System.Data.SqlServerCe;
	using Jalterex.Persistance.Interfaces;

	/// <summary>
	/// Represents connection which can be shared among DB transactions.
	/// </summary>
	internal class DbSharedConnection : IDisposable
	{
		/// <summary>
		/// Occurs before connection closure.
		/// </summary>
		public event EventHandler Disposing;

		private bool _disposed;

		private SqlCeConnection _connection;

		/// <summary>
		/// Initializes a new instance of the <see cref="DbSharedConnection"/> class.
		/// </summary>
		public DbSharedConnection(SqlCeConnection connection)
		{
			_connection = connection;
		}

		/// <summary>
		/// Opens connection
		/// </summary>
		public void Open()
		{
			_connection.Open();
		}

		/// <summary>
		/// Closes connection.
		/// </summary>
		public void Close()
		{
			_connection.Close();
		}

		/// <summary>
		/// Obtains native connection.
		/// </summary>
		public SqlCeConnection NativeConnection
		{
			get { return _connection; }
		}

		/// <summary>
		/// Attaches DB object to this shared connection.
		/// </summary>
		/// <param name="dbObj"></param>
		public void Add(IDbObject dbObj)
		{
			// Only DbObject descendants can attach to the connection. Any other IDbObject
			// implementation is rejected with ArgumentException.
			var dbObject = dbObj as DbObject;
			if (dbObject == null)
			{
				throw new ArgumentException("DbSharedConnection.Add() requires DbObject descendant", "dbObj");
			}

			dbObject.AcceptSharedConnection(this);
		}


		#region IDisposable Members

		/// <summary>
		/// Releases resources.
		/// </summary>
		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}

		/// <summary>
		/// Performs custom cleanup.
		/// </summary>
		protected virtual void Dispose(bool disposing)
		{
			// The lock keeps two threads from both raising Disposing and disposing the connection.
			lock (this)
			{
				// The finalizer path does nothing, and does not even set _disposed. The wrapped
				// connection is a managed object and is finalized on its own.
				if (disposing && !_disposed)
				{
					if (disposing)
					{
						// Disposing is raised while the connection is still usable. The handler
						// list is then cleared so subscribers are no longer referenced.
						OnDisposing(new EventArgs());

						Disposing = null;

						if (_connection != null)
						{
							_connection.Dispose();
						}
					}

					_disposed = true;
				}
			}
		}

		/// <summary>
		/// Raises Disposing event.
		/// </summary>
		protected virtual void OnDisposing(EventArgs ea)
		{
			if (Disposing != null)
			{
				Disposing(this, ea);
			}
		}

		/// <summary>
		/// Cleans-up memory.
		/// </summary>
		~DbSharedConnection()
		{
			Dispose(false);
		}

		#endregion
	}

}
