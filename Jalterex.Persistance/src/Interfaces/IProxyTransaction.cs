/*
 * Wraps a database transaction with commit, rollback and a Disposable flag, which CoreDbObject
 * derives from whether an outer transaction is active.
 */
using System;
using System.Data;

namespace Jalterex.Persistance.Interfaces
{
    public interface IProxyTransaction<TTransaction>:IDisposable
        where TTransaction:class, IDbTransaction
    {
        TTransaction Transaction { get; }
        bool Disposable { get; }
        void Commit();
        void Rollback();
    }
}
