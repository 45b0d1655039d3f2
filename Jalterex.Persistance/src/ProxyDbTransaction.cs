namespace Jalterex.Persistance
{
	using System;
    using System.Data;
    using Jalterex.Persistance.Interfaces;

    /// <summary>
    /// Implementation of IProxyTransaction for IDbTransaction.
    /// </summary>
    /// <typeparam name="TTransaction"></typeparam>
    public class ProxyDbTransaction<TTransaction>: IProxyTransaction<TTransaction>
        where TTransaction : class, IDbTransaction
    {
		#region Members
		private bool _disposable;
        private bool _disposed;
		private TTransaction _transaction =default(TTransaction);
		#endregion

		#region Constructors
		/// <param name="transaction"></param>
        /// <param name="disposable"></param>
        public ProxyDbTransaction(TTransaction transaction, bool disposable)
		{
			if(transaction==null)
			{
				throw new ArgumentNullException("transaction", "ProxyDbTransaction ctor");
			}
			_transaction = transaction;
			_disposable = disposable;
		}
		#endregion

        public TTransaction Transaction
        {
            get 
            {
                return _transaction;
            }
        }

        /// <summary>
        /// Gets the flag to determine when current transaction should be disposed or committed.
        /// </summary>
        /// <see langword="true"/> when transaction is created for this proxy; otherwise <see langword="false"/>.
        public bool Disposable
        {
            get 
            { 
                return _disposable; 
            }
        }

        public void Commit()
        {
            // A borrowed transaction is not committed here, so its owner decides when the combined
            // work is committed.
            if (Disposable)
            {
                _transaction.Commit();
            }
        }

        public void Rollback()
        {
            // Rollback runs whether or not the transaction is owned, so any participant can abort
            // the whole outer transaction.
            _transaction.Rollback();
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
                    // Only an owned transaction is disposed, and only on an explicit Dispose. A
                    // borrowed one is left for its owner to dispose.
                    if (disposing && _disposable )
                    {
                        //clear managed resources
                        _transaction.Dispose();
                    }
                    _disposed = true;
                }
			}
		}
		
		/// <summary>
		/// Destructor！
		/// </summary>
		~ProxyDbTransaction() 
		{
			Dispose(false);
		}
		#endregion
    }

}
