// Stand-in for Equin.ApplicationFramework (BindingListView): only the members the code calls.
namespace Equin.ApplicationFramework
{
    /// <summary>
    /// Decides which items of the source list a BindingListView shows.
    /// </summary>
    public interface IItemFilter<T>
    {
        bool Include(T item);
    }
}
