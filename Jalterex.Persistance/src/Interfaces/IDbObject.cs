namespace Jalterex.Persistance.Interfaces
{
    /// <summary>
    /// Marks an object that can take part in a database transaction.
    /// </summary>
    public interface IDbObject
    {
    }
}
