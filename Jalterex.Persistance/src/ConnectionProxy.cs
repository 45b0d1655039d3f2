/*
 * Adapts a generic ProxyDbConnection to SqlConnection by forwarding every member to the wrapped
 * proxy, so callers get SqlConnection-typed access and can convert the proxy implicitly to the
 * underlying connection. Disposal is passed on to the wrapped proxy, which decides from its
 * Disposable flag whether the connection itself gets disposed.
 */
namespace Jalterex.Persistance
{
	using System;
    using System.Data.SqlClient;
    using Jalterex.Persistance.Interfaces;

    /// <summary>
    /// Implementation of IProxyConnection for SqlConnection
    /// </summary>
    internal class ConnectionProxy : IProxyConnection<SqlConnection>
    {
        #region Members
        ProxyDbConnection<SqlConnection> _proxy;
        private bool _disposed;
        #endregion

        #region Operators
        /// <summary>
        /// Lets a ConnectionProxy be passed wherever a SqlConnection is expected; converting a null
        /// proxy throws NullReferenceException because c is dereferenced.
        /// </summary>
        static public implicit operator SqlConnection(ConnectionProxy c)
        {
            return c.Connection;
        }
        #endregion

        public ConnectionProxy(ProxyDbConnection<SqlConnection> proxy)
        {
            _proxy = proxy;
        }
        #region IProxyConnection Members

        public SqlConnection Connection
        {
            get { return _proxy.Connection; }
        }

        public bool Disposable
        {
            get { return _proxy.Disposable; }
        }

        public void Open()
        {
            // The wrapped proxy opens the connection only when it is not already open, so calling
            // this twice does no harm.
            _proxy.Open();
        }

        public void Close()
        {
            _proxy.Close();
        }

        #endregion

        #region IDisposable Members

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
                    // Only the explicit Dispose path touches _proxy, because when running from the
                    // finalizer the proxy may already have been finalized.
                    if (disposing)
                    {
                        //clear managed resources
                        _proxy.Dispose();
                    }
                    _disposed = true;
                }
            }
        }

        /// <summary>
        /// Destructor
        /// </summary>
        ~ConnectionProxy()
        {
            Dispose(false);
        }


        #endregion

    }
}
