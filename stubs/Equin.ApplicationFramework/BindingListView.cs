// Stand-in for Equin.ApplicationFramework (BindingListView): only the members the code calls.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;

namespace Equin.ApplicationFramework
{
    /// <summary>
    /// A filtered and sorted view of a source list, for data binding. The view holds an
    /// ObjectView for each source item the filter shows, in sort order, and follows the source's
    /// changes when the source is an IBindingList. Removing a row removes the item from the
    /// source.
    /// </summary>
    public class BindingListView<T> : IBindingList, ITypedList
    {
        private readonly IList<T> source;
        private readonly Dictionary<object, ObjectView<T>> viewsOfItems = new Dictionary<object, ObjectView<T>>(ReferenceComparer.Instance);
        private List<ObjectView<T>> views = new List<ObjectView<T>>();
        private IItemFilter<T> filter;
        private PropertyDescriptor sortProperty;
        private ListSortDirection sortDirection;

        public BindingListView(IList<T> list)
        {
            source = list;

            IBindingList bindingList = list as IBindingList;
            if (bindingList != null)
                bindingList.ListChanged += Source_ListChanged;

            Refresh();
        }

        public event ListChangedEventHandler ListChanged;

        /// <summary>
        /// The filter choosing the items shown; null shows all.
        /// </summary>
        public IItemFilter<T> Filter
        {
            get { return filter; }
            set
            {
                filter = value;
                RefreshAndReset();
            }
        }

        public static IItemFilter<T> CreateItemFilter(Predicate<T> includeItem)
        {
            return new PredicateItemFilter<T>(includeItem);
        }

        private void Refresh()
        {
            IEnumerable<T> shown = filter == null ? source : source.Where(filter.Include);

            if (sortProperty != null)
            {
                Func<T, object> key = item => sortProperty.GetValue(item);
                shown = sortDirection == ListSortDirection.Ascending
                    ? shown.OrderBy(key, Comparer<object>.Default)
                    : shown.OrderByDescending(key, Comparer<object>.Default);
            }

            Dictionary<object, ObjectView<T>> known = new Dictionary<object, ObjectView<T>>(viewsOfItems, ReferenceComparer.Instance);
            viewsOfItems.Clear();
            List<ObjectView<T>> newViews = new List<ObjectView<T>>();

            foreach (T item in shown)
            {
                ObjectView<T> view;
                if (!known.TryGetValue(item, out view))
                    view = new ObjectView<T>(item);

                viewsOfItems[item] = view;
                newViews.Add(view);
            }

            views = newViews;
        }

        private void RefreshAndReset()
        {
            Refresh();
            OnListChanged(new ListChangedEventArgs(ListChangedType.Reset, -1));
        }

        private void Source_ListChanged(object sender, ListChangedEventArgs e)
        {
            if (e.ListChangedType == ListChangedType.ItemChanged)
            {
                // An edited item that keeps its place (still shown, same order) changes in place.
                List<ObjectView<T>> before = views;
                Refresh();

                ObjectView<T> view;
                if (before.SequenceEqual(views) && viewsOfItems.TryGetValue(source[e.NewIndex], out view))
                {
                    OnListChanged(new ListChangedEventArgs(ListChangedType.ItemChanged, views.IndexOf(view), e.PropertyDescriptor));
                    return;
                }

                OnListChanged(new ListChangedEventArgs(ListChangedType.Reset, -1));
                return;
            }

            if (e.ListChangedType == ListChangedType.ItemAdded)
            {
                // An item added at the end of the view is announced as added, as a bound list does:
                // Mono's CurrencyManager misplaces its position on a Reset that fills an empty list.
                int shownBefore = views.Count;
                Refresh();
                ObjectView<T> added;
                OnListChanged(views.Count == shownBefore + 1 && viewsOfItems.TryGetValue(source[e.NewIndex], out added) && views.IndexOf(added) == shownBefore
                    ? new ListChangedEventArgs(ListChangedType.ItemAdded, shownBefore)
                    : new ListChangedEventArgs(ListChangedType.Reset, -1));
                return;
            }

            RefreshAndReset();
        }

        protected virtual void OnListChanged(ListChangedEventArgs e)
        {
            ListChangedEventHandler handler = ListChanged;
            if (handler != null)
                handler(this, e);
        }

        #region IBindingList

        public bool AllowNew { get { return false; } }
        public bool AllowEdit { get { return true; } }
        public bool AllowRemove { get { return true; } }
        public bool SupportsChangeNotification { get { return true; } }
        public bool SupportsSearching { get { return true; } }
        public bool SupportsSorting { get { return true; } }
        public bool IsSorted { get { return sortProperty != null; } }
        public PropertyDescriptor SortProperty { get { return sortProperty; } }
        public ListSortDirection SortDirection { get { return sortDirection; } }

        public object AddNew()
        {
            throw new NotSupportedException();
        }

        public void AddIndex(PropertyDescriptor property)
        {
        }

        public void RemoveIndex(PropertyDescriptor property)
        {
        }

        /// <summary>
        /// Sorts by one property only. This stub does not implement IBindingListView, so it has
        /// none of the multi-column sorting that the library's view offers.
        /// </summary>
        public void ApplySort(PropertyDescriptor property, ListSortDirection direction)
        {
            sortProperty = property;
            sortDirection = direction;
            RefreshAndReset();
        }

        public void RemoveSort()
        {
            sortProperty = null;
            RefreshAndReset();
        }

        public int Find(PropertyDescriptor property, object key)
        {
            return views.FindIndex(view => Equals(property.GetValue(view.Object), key));
        }

        #endregion

        #region IList

        public object this[int index]
        {
            get { return views[index]; }
            set { throw new NotSupportedException(); }
        }

        public bool IsReadOnly { get { return false; } }
        public bool IsFixedSize { get { return false; } }
        public int Count { get { return views.Count; } }
        public bool IsSynchronized { get { return false; } }
        public object SyncRoot { get { return this; } }

        public int Add(object value)
        {
            throw new NotSupportedException();
        }

        public void Insert(int index, object value)
        {
            throw new NotSupportedException();
        }

        public void Clear()
        {
            throw new NotSupportedException();
        }

        public bool Contains(object value)
        {
            return IndexOf(value) != -1;
        }

        public int IndexOf(object value)
        {
            ObjectView<T> view = value as ObjectView<T>;
            return view == null ? -1 : views.IndexOf(view);
        }

        public void Remove(object value)
        {
            ObjectView<T> view = value as ObjectView<T>;
            if (view != null)
                RemoveItemFromSource(view.Object);
        }

        public void RemoveAt(int index)
        {
            RemoveItemFromSource(views[index].Object);
        }

        private void RemoveItemFromSource(T item)
        {
            source.Remove(item);

            // A source without change events is followed here.
            if (!(source is IBindingList))
                RefreshAndReset();
        }

        public void CopyTo(Array array, int index)
        {
            ((ICollection)views).CopyTo(array, index);
        }

        public IEnumerator GetEnumerator()
        {
            return views.GetEnumerator();
        }

        #endregion

        #region ITypedList

        public PropertyDescriptorCollection GetItemProperties(PropertyDescriptor[] listAccessors)
        {
            return TypeDescriptor.GetProperties(typeof(T));
        }

        public string GetListName(PropertyDescriptor[] listAccessors)
        {
            return typeof(T).Name;
        }

        #endregion

        /// <summary>
        /// Matches items by reference, so equal-comparing items keep their own views.
        /// </summary>
        private sealed class ReferenceComparer : IEqualityComparer<object>
        {
            public static readonly ReferenceComparer Instance = new ReferenceComparer();

            public new bool Equals(object x, object y)
            {
                return ReferenceEquals(x, y);
            }

            public int GetHashCode(object obj)
            {
                return System.Runtime.CompilerServices.RuntimeHelpers.GetHashCode(obj);
            }
        }
    }
}
