// Stand-in for Equin.ApplicationFramework (BindingListView): only the members the code calls.
using System;

namespace Equin.ApplicationFramework
{
    /// <summary>
    /// Item filter that shows the items a predicate accepts.
    /// </summary>
    internal class PredicateItemFilter<T> : IItemFilter<T>
    {
        private readonly Predicate<T> predicate;

        public PredicateItemFilter(Predicate<T> predicate)
        {
            this.predicate = predicate;
        }

        public bool Include(T item)
        {
            return predicate(item);
        }
    }
}
