/*
 * Base for transaction wrappers that hold both a native transaction and the connection it was
 * started on. Callers commit or roll back through IDbTran and enlist CoreDbObject instances by
 * handing this transaction to them, and the object itself records which transaction it belongs to.
 * Disposal raises Disposing first, then releases the transaction and finally the connection, so
 * this wrapper ends the connection's lifetime. Every interface member throws
 * ObjectDisposedException once disposed.
 */
namespace Jalterex.Persistance
{
	using System;
	using System.Data;
	using Jalterex.Persistance.Interfaces;

	/// <summary>
	/// Base IDbTran implementation class.
	/// </summary>
    public abstract class CoreDbTran<TTransaction, TConnection>: IDbTran, IDisposable
        where TTransaction : class, IDbTransaction
        where TConnection : class, IDbConnection        
    {
        #region Members
        private TTransaction _transaction = default(TTransaction);
        private TConnection _connection = default(TConnection);
        private bool _disposed = false;
        #endregion
		
		#region Events
		/// <summary>
		/// Called when the instance is disposing itself.
		/// </summary>
		public event EventHandler Disposing;
		#endregion

        #region Constructors
        /// <summary>
        /// Constructor with transaction object
        /// </summary>
        /// <param name="transaction"></param>
        protected CoreDbTran(TTransaction transaction)
		{
            if(transaction==null)
            {
                throw new ArgumentNullException("transaction", "CoreDbTran.ctor");
            }
            //retrieve members
            _transaction = transaction;
            // The connection is captured now because a transaction's Connection can become null
            // once it is committed or rolled back, and it still has to be disposed later.
            _connection = (TConnection)_transaction.Connection;
		}
        #endregion

        #region Properties
        internal TTransaction NativeTransaction
        {
            get
            {
                return _transaction;
            }
        }
        #endregion
		
		#region IDbTran Members
        void IDbTran.Commit()
		{
            if(_disposed) 
            {
                throw new ObjectDisposedException("CoreDbTran");
            }
            _transaction.Commit();
        }
		
        void IDbTran.Rollback()
		{
            if(_disposed) 
            {
                throw new ObjectDisposedException("CoreDbTran");
            }
            // A transaction that no longer reports a connection, such as one already committed or
            // rolled back, is not rolled back again.
            if (_transaction.Connection != null)
            {
                _transaction.Rollback();
            }
		}
		
        void IDbTran.Add(IDbObject dbObj)
		{
			if(_disposed) 
			{
				throw new ObjectDisposedException("CoreDbTran");
			}
			if(dbObj==null) 
			{
				throw new ArgumentNullException("dbObj", "CoreDbTran.Add");
			}
        	// Only objects built on the same transaction and connection types can join, and the
        	// object then records this instance as its outer transaction.
        	CoreDbObject<TTransaction,TConnection> cdbo = dbObj as CoreDbObject<TTransaction,TConnection>;
        	if(cdbo==null) 
        	{
        		throw new ArgumentException("CoreDbTran.Add() requires CoreDbObject descendant", "dbObj");
        	}
			cdbo.AcceptOuterTransaction(this);
		}
		
        void IDbTran.Remove(IDbObject dbObj)
		{
			if(_disposed) 
			{
				throw new ObjectDisposedException("CoreDbTran");
			}
			if(dbObj==null) 
			{
				throw new ArgumentNullException("dbObj", "CoreDbTran.Add");
			}
			CoreDbObject<TTransaction,TConnection> cdbo = dbObj as CoreDbObject<TTransaction,TConnection>;
			if(cdbo==null) 
			{
				throw new ArgumentException("CoreDbTran.Add() requires CoreDbObject descendant", "dbObj");
			}
			cdbo.RemoveFromOuterTransaction(this);
		}
		
        bool IDbTran.Contain(IDbObject dbObj)
		{
			if(_disposed) 
			{
				throw new ObjectDisposedException("CoreDbTran");
			}
			if(dbObj==null) 
			{
				throw new ArgumentNullException("dbObj", "CoreDbTran.Contain()");
			}
			CoreDbObject<TTransaction,TConnection> cdbo = dbObj as CoreDbObject<TTransaction,TConnection>;
			if(cdbo==null) 
			{
				throw new ArgumentException("CoreDbTran.Contain() requires CoreDbObject descendant", "dbObj");
			}
			// Membership is by identity: the result is true only when the object's outer
			// transaction is this exact instance.
			return Object.ReferenceEquals(this, cdbo.OuterTransaction);
		}
		#endregion
		
		#region IDisposable Members
		public void Dispose() 
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}
		
		protected virtual void Dispose(Boolean disposing) 
		{
			lock (this)
			{
				if(!_disposed) 
				{
					// On the explicit path, listeners are notified before anything is released so
					// they can still use the transaction, and their handlers are then dropped.
					if(disposing) 
					{
						//raise event
						this.OnDisposing(new EventArgs());
						//let listeners detach
						Disposing=null;
						//clear managed resources
						if(_transaction!=null)
						{
                            try
                            {
                                _transaction.Dispose();
                            }
                            finally
                            {
                                // Placed in finally so the connection is still disposed even when
                                // disposing the transaction throws.
                                _connection.Dispose();
                            }
						}
					}
					//mark as disposed
					_disposed = true;
				}
			}
		}
		#endregion

		#region Object finalization
		/// <summary>
		/// Called when object is being disposed by Disposable pattern.
		/// </summary>
		/// <param name="ea">Event arguments</param>
		protected virtual void OnDisposing(EventArgs ea) 
		{
			// Checking for subscribers avoids invoking a null delegate when no handler has been
			// attached.
			if(Disposing != null) 
			{
				Disposing(this, ea);
			}
		}
		
		~CoreDbTran()
		{
			Dispose(false);
		}
		#endregion
    }
}
