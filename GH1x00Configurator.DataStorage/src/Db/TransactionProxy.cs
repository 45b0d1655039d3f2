namespace GH1x00Configurator.DataStorage.Db
{
    using System;
    using System.Data.SqlServerCe;
    using Jalterex.Persistance;
    using Jalterex.Persistance.Interfaces;

    /// <summary>
    /// Transaction proxy.
    /// </summary>
    internal class TransactionProxy : IProxyTransaction<SqlCeTransaction>, IDisposable
    {
        /// <summary>
        /// The wrapped transaction proxy.
        /// </summary>
        private ProxyDbTransaction<SqlCeTransaction> _proxy;

        /// <summary>
        /// The disposed.
        /// </summary>
        private bool _disposed;

        /// <summary>
        /// Initializes a new instance of the <see cref="TransactionProxy"/> class.
        /// </summary>
        /// <param name="proxy">
        /// Proxy.
        /// </param>
        public TransactionProxy(ProxyDbTransaction<SqlCeTransaction> proxy)
        {
            // Every member forwards to this proxy, so it must be set before any of them is used.
            _proxy = proxy;
        }

        #region IProxyTransaction Members

        /// <summary>
        /// Gets the transaction.
        /// </summary>
        /// <value>
        /// The transaction.
        /// </value>
        public SqlCeTransaction Transaction
        {
            get
            {
                return _proxy.Transaction;
            }
        }

        /// <summary>
        /// Gets a value indicating whether this instance is disposable.
        /// </summary>
        /// <value>
        /// <c>true</c> if this instance is disposable; otherwise, <c>false</c>.
        /// </value>
        public bool Disposable
        {
            get
            {
                return _proxy.Disposable;
            }
        }

        /// <summary>
        /// Commit this instance.
        /// </summary>
        public void Commit()
        {
            _proxy.Commit();
        }

        /// <summary>
        /// Rollback this instance.
        /// </summary>
        public void Rollback()
        {
            _proxy.Rollback();
        }

        #endregion

        #region IDisposable Members

        /// <summary>
        /// Releases all resources used by this <see cref="TransactionProxy"/> object.
        /// </summary>
        public void Dispose()
        {
            // Dispose of the transaction.
            this.Dispose(true);

            // This object will be cleaned up by the Dispose method.
            // Therefore, you should call GC.SupressFinalize to
            // take this object off the finalization queue 
            // and prevent finalization code for this object
            // from executing a second time.
            GC.SuppressFinalize(this);
        }

        #endregion

        #region Private Methods
        /// <summary>
        /// Dispose the specified disposing.
        /// </summary>
        /// <param name="disposing">
        /// Disposing.
        /// </param>
        protected virtual void Dispose(bool disposing)
        {
            // Lock critical method.
            lock (this)
            {
                // Only the explicit Dispose path releases the wrapped proxy. The finalizer passes
                // false, so it never touches _proxy, which may already have been finalized. The
                // lock and flag make repeated or concurrent Dispose calls release it once.
                if (disposing && !_disposed)
                {
                    if (disposing)
                    {
                        _proxy.Dispose();
                    }
                    // Indicate that the instance has been disposed.
                    _disposed = true;
                }
            }
        }

        /// <summary>
        /// Releases unmanaged resources and performs other cleanup operations before the
        /// <see cref="TransactionProxy"/> is reclaimed by garbage collection.
        /// </summary>
        ~TransactionProxy()
        {
            // With disposing false, this call changes nothing and only completes the dispose
            // pattern.
            this.Dispose(false);
        }
        #endregion

        /// <summary>
        /// Converts the transaction to SQL CE transaction type;
        /// </summary>
        /// <param name="transaction">
        /// Transaction. 
        /// </param>
        /// <returns>
        /// Transaction.
        /// </returns>
        public static implicit operator SqlCeTransaction(TransactionProxy transaction)
        {
            // Lets the proxy be assigned wherever a SqlCeTransaction is expected, such as a
            // command's Transaction. A null proxy here raises NullReferenceException rather than
            // converting to null.
            return transaction.Transaction;
        }
    }
    
}
