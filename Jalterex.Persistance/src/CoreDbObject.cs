/*
 * Gives data objects their connections and transactions, either borrowed from an outer transaction
 * scope or newly created through the abstract factory methods. AcceptOuterTransaction binds the
 * object to a CoreDbTran and subscribes to its Disposing event. That event, or
 * RemoveFromOuterTransaction, clears the binding. While the object is bound, the helpers return
 * the outer transaction's native transaction and connection. The proxy helpers then set the
 * disposable flag to false, because those resources belong to the outer scope.
 */
using System;
using System.Data;

using Jalterex.Persistance.Interfaces;

namespace Jalterex.Persistance
{
    public abstract class CoreDbObject<TTransaction, TConnection>:IDbObject
        where TTransaction : class, IDbTransaction
        where TConnection : class, IDbConnection
    {
        /// <summary>
        /// Null while the object works on its own; every helper checks it through
        /// IsInOuterTransaction to choose between reuse and creation.
        /// </summary>
        private CoreDbTran<TTransaction, TConnection> _outerTransaction;

        /// <summary>
        /// Binding to a second, different transaction throws DbaLayerException, so an object
        /// belongs to at most one scope at a time.
        /// </summary>
        internal void AcceptOuterTransaction(CoreDbTran<TTransaction, TConnection> outerTransaction) 
        {
            if (outerTransaction == null)
                throw new ArgumentNullException("outerTransaction", "CoreDbObject.AcceptOuterTransaction()");
            // Re-accepting the same transaction is allowed; the Disposing handler stays
            // subscribed only once.
            if (_outerTransaction != null && !object.ReferenceEquals(_outerTransaction, outerTransaction))
                throw new DbaLayerException("Data object is alredy in other transaction scope");

            _outerTransaction = outerTransaction;
            _outerTransaction.Disposing -= DisposingTransactionHandler;
            _outerTransaction.Disposing += DisposingTransactionHandler;
        }

        internal void RemoveFromOuterTransaction(CoreDbTran<TTransaction, TConnection> outerTransaction) 
        {
            if (outerTransaction == null)
                throw new ArgumentNullException("outerTransaction", "CoreDbObject.RemoveFromOuterTransaction()");

            // An unbound object is not an error here; only a binding to a different transaction
            // throws.
            if (IsInOuterTransaction)
            {
                if (!object.ReferenceEquals(_outerTransaction, outerTransaction))
                    throw new DbaLayerException("Data object participates in other transaction scope");

                _outerTransaction = null;
            }

            // The handler is unsubscribed even when the object was not bound, so the given
            // transaction stops notifying this object either way.
            outerTransaction.Disposing -= DisposingTransactionHandler;
        }

        internal void DisposingTransactionHandler(object sender, EventArgs e) 
        {
            // Only the bound transaction may clear the binding; an event from any other sender, or
            // after the binding is already gone, throws.
            if (!object.ReferenceEquals(sender, _outerTransaction))
                throw new DbaLayerException("Incorect object state");

            _outerTransaction = null;
        }

        #region helpers

        protected abstract TTransaction CreateNewDbTransaction();

        protected abstract TConnection CreateNewDbConnection();

        protected internal IDbTran OuterTransaction
        {
            get { return _outerTransaction; }
        }

        protected bool IsInOuterTransaction
        {
            get { return _outerTransaction != null; }
        }

        protected TTransaction GetDatabaseTransaction()
        {
            TTransaction tran = null;

            // With no outer scope, each call creates a new transaction, and the caller owns it.
            if (IsInOuterTransaction)
            {
                tran = _outerTransaction.NativeTransaction;
            }
            else
            {
                tran = CreateNewDbTransaction();
            }

            return tran;
        }

        protected TTransaction GetDatabaseTransaction(TConnection conn)
        {
            TTransaction tran = null;

            // The outer transaction is reused only when the caller's connection is the exact
            // instance it runs on; any other connection starts its own transaction.
            if (IsInOuterTransaction && object.ReferenceEquals(conn, _outerTransaction.NativeTransaction.Connection))
            {
                tran = _outerTransaction.NativeTransaction;
            }
            else
            {
                tran = (TTransaction)conn.BeginTransaction();
            }

            return tran;
        }

        protected TConnection GetDatabaseConnection()
        {
            TConnection conn = null;

            if (IsInOuterTransaction)
            {
               // The connection is taken from the outer native transaction, so every participant
               // in the scope shares one connection.
               conn = (TConnection)_outerTransaction.NativeTransaction.Connection;
            }
            else
            {
                conn = CreateNewDbConnection();
            }

            return conn;
        }

        protected ProxyDbConnection<TConnection> GetDatabaseConnectionProxy()
        {
            TConnection conn = GetDatabaseConnection();
            // The flag is false while the object is bound, since the connection then belongs to
            // the outer transaction rather than to this call.
            bool disposable = !IsInOuterTransaction;

            return new ProxyDbConnection<TConnection>(conn, disposable);
        }

        protected ProxyDbTransaction<TTransaction> GetDatabaseTransactionProxy(TConnection conn)
        {
            TTransaction tran = GetDatabaseTransaction(conn);
            bool disposable = !IsInOuterTransaction;

            return new ProxyDbTransaction<TTransaction>(tran, disposable);
        }

        #endregion
    }
}
