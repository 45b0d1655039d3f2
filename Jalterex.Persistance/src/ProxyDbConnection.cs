namespace Jalterex.Persistance
{
	using System;
    using System.Data;
    using Jalterex.Persistance.Interfaces;

    /// <summary>
    /// Implementation of IProxyConnection for IDbConnection.
    /// </summary>
    /// <typeparam name="TConnection"></typeparam>
    public class ProxyDbConnection<TConnection> : IProxyConnection<TConnection>
        where TConnection : class, IDbConnection
    {
		#region Members
		private bool _disposable;
        private bool _disposed;
        private TConnection _connection = default(TConnection);
		#endregion

		#region Constructors
		/// <summary>
		/// disposable is true when the connection was created for this proxy and belongs to it. It
		/// is false for a shared connection that another owner keeps alive.
		/// </summary>
		public ProxyDbConnection(TConnection connection, bool disposable)
		{
			if(connection==null)
			{
				throw new ArgumentNullException("connection", "ProxyDbConnection ctor");
			}
			_connection = connection;
			_disposable = disposable;
		}
		#endregion

        public TConnection Connection
        {
            get 
            {
                return _connection;
            }
        }

        /// <summary>
        /// Gets the flag to determine when current connection should be disposed or closed.
        /// </summary>
        /// <see langword="true"/> when connection is created for this proxy; otherwise <see langword="false"/>.
        public bool Disposable
        {
            get 
            { 
                return _disposable; 
            }
        }

        public void Open()
        {
            // Calling Open on a connection that is already open leaves it as it is, so several
            // users can call Open safely.
            if (_connection.State != ConnectionState.Open)
            {
                _connection.Open();
            }
        }

        public void Close()
        {
            // A shared connection stays open for its owner, and only an owned one is closed.
            if (Disposable)
            {
                _connection.Close();
            }
        }

		#region Disposable
		/// <summary>
		/// Public interface for object destruction
		/// </summary>
		public void Dispose() 
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}
		
		/// <summary>
		/// Virtual method for all descendants
		/// </summary>
		/// <param name="disposing">flag to determine when called was from - Finalizer or Dispose</param>
		protected virtual void Dispose(Boolean disposing) 
		{
			lock (this)
			{
                if (!_disposed)
                {
                    // Only an owned connection is disposed, and only on an explicit Dispose. For a
                    // shared one this just marks the proxy as disposed.
                    if (disposing && _disposable )
                    {
                        //clear managed resources
                        _connection.Dispose();
                    }
                    _disposed = true;
                }
			}
		}
		
		/// <summary>
		/// Destructor！
		/// </summary>
		~ProxyDbConnection() 
		{
			Dispose(false);
		}
		#endregion
    }
}
