/*
 * Disposable transaction scope that commits or rolls back and keeps track of enlisted data
 * objects.
 */
using System;

namespace Jalterex.Persistance.Interfaces
{
    public interface IDbTran:IDisposable
    {
        void Commit();
        void Rollback();

        void Add(IDbObject dbObj);
        void Remove(IDbObject dbObj);
        bool Contain(IDbObject dbObj);
    }
}
