/*
 * Entry point that starts a new transaction scope for data objects to join.
 */
namespace Jalterex.Persistance.Interfaces
{
    public interface IDbaLayer
    {
        IDbTran BeginTransaction();
    }
}
