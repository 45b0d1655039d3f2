using System;
using System.Data;
 
namespace Jalterex.CoreDbObject
{
    /// <summary>
    /// Provides properties and methods for working with connection for Oracle ADO.NET provider
    /// </summary>
    public class ProxyDbConnection<TConnection> : IProxyConnection<TConnection>, IDisposable where TConnection : class, IDbConnection
    {
        #region Constructors

        /// <summary>
        /// Initializes a new instance of this class for specified connection.
        /// </summary>
        /// <param name="connection">Connection for a Oracle ADO.NET provider.</param>
        public ProxyDbConnection(TConnection connection, bool disposable)
        {
            // A null connection is rejected here so that every other member can use _connection
            // without checking it.
            if (connection == null)
            {
                throw new ArgumentNullException("connection", "ProxyDbConnection ctor");
            }
            _connection = connection;
            // When disposable is false the caller keeps ownership, so Close and Dispose leave the
            // underlying connection untouched.
            _disposable = disposable;
        }

        #endregion Constructors

        #region Properties
 
        private TConnection _connection = null;
        /// <summary>
        /// Gets connection for a Oracle ADO.NET provider
        /// </summary>
        public TConnection Connection
        {
            get { return _connection; }
        }

        private bool _disposable;
        /// <summary>
        /// Gets value determinted disposable or not this connection instance.
        /// </summary>
        public bool Disposable
        {
            get { return _disposable; }
        }
        #endregion Properties

        #region Methods

        /// <summary>
        /// Opens connection to the database.
        /// </summary>
        public void Open()
        {
            // Open may be called on a connection that is already open, and then it does nothing.
            if (_connection.State != ConnectionState.Open)
            {
                _connection.Open();
            }
        }

        /// <summary>
        /// Closes connection to the database.
        /// </summary>
        public void Close()
        {
            // A connection the wrapper does not own is never closed here, even after Open was
            // called through this wrapper.
            if (Disposable)
            {
                _connection.Close();
            }
        }
        #endregion Methods

        #region IDisposable members

        /// <summary>
        /// Disposes connection instance and all associated resources
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        private bool _disposed = false;
        /// <summary>
        /// Disposes connection instance and all associated resources
        /// </summary>
        /// <param name="disposing">Determines disposing started by user or garbage collector.</param>
        protected virtual void Dispose(bool disposing)
        {
            // The lock makes Dispose and the finalizer run their body only once, even if both
            // race.
            lock (this)
            {
                if (!this._disposed)
                {
                    // During finalization the connection may already have been collected, so it is
                    // only touched when Dispose was called directly.
                    if (disposing)
                    {
                        if (_disposable) _connection.Dispose();
                    }
                    // The flag is set even when the connection is not owned, so later calls do
                    // nothing.
                    this._disposed = true;
                }
            }
        }

        /// <summary>
        /// Releases unmanaged resources and performs other cleanup operations before the
        /// <see cref="ProxyDbConnection{TConnection}"/> is reclaimed by garbage collection.
        /// </summary>
        ~ProxyDbConnection()
        {
            Dispose(false);
        }
        #endregion IDisposable members
    }
}
