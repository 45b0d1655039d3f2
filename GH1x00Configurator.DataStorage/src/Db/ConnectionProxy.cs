using System;
using System.Data.SqlServerCe;

using Jalterex.Persistance;
using Jalterex.Persistance.Interfaces;

namespace GH1x00Configurator.DataStorage.Db
{
    /// <summary>
    /// Provides acces to connection object with synchronized Dispose() method.
    /// </summary>
    internal class ConnectionProxy : IProxyConnection<SqlCeConnection>, IDisposable
    {
        #region Fields

        /// <summary>
        /// Makes Dispose idempotent. A second call leaves the wrapped proxy untouched.
        /// </summary>
        private bool _disposed = false;
        private ProxyDbConnection<SqlCeConnection> _proxy = null;

        #endregion Fields


        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="ConnectionProxy"/> class.
        /// </summary>
        /// <param name="proxy">The proxy to synchronized connection.</param>
        public ConnectionProxy(ProxyDbConnection<SqlCeConnection> proxy)
        {
            _proxy = proxy;
        }

        #endregion Constructors

        #region Properties

        /// <summary>
        /// Gets the synchronized connection.
        /// </summary>
        /// <value>The synchronized connection.</value>
        public SqlCeConnection Connection
        {
            get { return _proxy.Connection; }
        }

        public bool Disposable
        {
            get { return _proxy.Disposable; }
        }

        #endregion Properties

        public void Open()
        {
            _proxy.Open();
        }

        public void Close()
        {
            _proxy.Close();
        }

        /// <summary>
        /// Creates a command on the synchronized connection.
        /// </summary>
        public SqlCeCommand CreateCommand()
        {
            return Connection.CreateCommand();
        }

        #region IDisposable Members

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing)
        {
            // The lock keeps two threads from disposing the wrapped proxy at the same time.
            lock (this)
            {
                if (disposing && !_disposed)
                {
                    if (disposing)
                    {
                        _proxy.Dispose();
                    }
                    // There are no unmanaged resources to release, but
                    // if we add them, they need to be released here.
                    _disposed = true;
                }
            }
        }
        /// <summary>
        /// Dispose(false) does nothing, so the finalizer never touches the managed proxy.
        /// </summary>
        ~ConnectionProxy()
        {
            Dispose(false);
        }
        #endregion IDisposable Members

        /// <summary>
        /// Lets the proxy be cast to SqlCeConnection directly, as in CreateCommand calls and
        /// adapter constructors.
        /// </summary>
        public static implicit operator SqlCeConnection(ConnectionProxy proxy)
        {
            return proxy.Connection;
        }
    }
}
