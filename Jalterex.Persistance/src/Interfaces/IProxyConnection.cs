/*
 * Wraps a database connection together with a Disposable flag; CoreDbObject sets that flag to
 * false when the connection belongs to an outer transaction.
 */
using System;
using System.Data;

namespace Jalterex.Persistance.Interfaces
{
    public interface IProxyConnection<TConnection>:IDisposable
        where TConnection : class, IDbConnection
    {
        TConnection Connection { get; }
        bool Disposable { get; }
        void Open();
        void Close();
    }
}
