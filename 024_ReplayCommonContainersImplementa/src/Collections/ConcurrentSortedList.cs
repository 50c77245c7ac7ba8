using System;
using System.Collections;
using System.Collections.Generic;
using System.Threading;
using Replay.Common.Containers.Contracts.Collections;

namespace Replay.Common.Containers.Implementation.Collections
{
    /// <summary>
    /// A thread-safe sorted list
    /// </summary>
    /// <typeparam name="T"></typeparam>
    public sealed class ConcurrentSortedList<T> : IConcurrentList<T>
    {
        /// <summary>
        /// Always kept in ascending order under Comparer; every insert goes through Add to keep
        /// binary search valid.
        /// </summary>
        private readonly List<T> _list;
        private readonly object _lockObject;
        /// <summary>
        /// Max and Min begin as default(T), and Add sets them from the first item without comparing
        /// against them.
        /// </summary>
        private static readonly IComparer<T> _defaultComparer = Comparer<T>.Default;

        /// <summary>
        /// An enumerator wrapper managing a lock (for read).
        /// </summary>
        private sealed class LockWrapper : IDisposable
        {
            /// <summary>
            /// Set by Monitor.Enter only once the lock is acquired, so an exception in Enter never
            /// leads to a release of a lock not held.
            /// </summary>
            private readonly bool _lockTaken;
            private object _lockObject;
            /// <summary>
            /// Guards against releasing the monitor twice when Dispose is called more than once.
            /// </summary>
            private volatile bool _disposing;

            public LockWrapper(ConcurrentSortedList<T> list)
            {
                _lockObject = list._lockObject;
                Monitor.Enter(_lockObject, ref _lockTaken);
            }

            /// <summary>
            /// A finalizer runs on another thread, so Monitor.Exit there fails if the lock was not
            /// disposed explicitly.
            /// </summary>
            ~LockWrapper()
            {
                Dispose(false);
            }

            public void Dispose()
            {
                Dispose(true);
                GC.SuppressFinalize(this);
            }

            private void Dispose(bool disposing)
            {
                if (_disposing)
                {
                    return;
                }

                _disposing = true;
                if (_lockTaken)
                {
                    Monitor.Exit(_lockObject);
                }

                _lockObject = null;
            }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ConcurrentSortedList{T}"/> class.
        /// </summary>
        public ConcurrentSortedList()
            : this(new List<T>(), _defaultComparer)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ConcurrentSortedList{T}"/> class
        /// using the specified <see cref="System.Collections.Generic.IComparer{T}"/> implementation.
        /// </summary>
        /// <param name="comparer">The IComparer{T} implementation to use when comparing elements.</param>
        public ConcurrentSortedList(IComparer<T> comparer)
            : this(new List<T>(), comparer)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ConcurrentSortedList{T}"/> class
        /// that is empty, has the specified <paramref name="capacity"/> and 
        /// uses the Default IComparer{T} for the set type.
        /// </summary>
        /// <param name="capacity">Initial number of elements the list should hold without reallocating</param>
        public ConcurrentSortedList(int capacity) 
            : this(new List<T>(capacity), _defaultComparer)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ConcurrentSortedList{T}"/> class
        /// that is empty and has the specified <paramref name="capacity"/> and 
        /// uses the specified <paramref name="comparer"/>.
        /// </summary>
        /// <param name="capacity">Initial number of elements the list should hold without reallocating</param>
        /// <param name="comparer">The Comparer to use when comparing elements </param>
        public ConcurrentSortedList(int capacity, IComparer<T> comparer)
            : this(new List<T>(capacity), comparer)
        {
        }

        /// <summary>
        /// Private base ctor
        /// </summary>
        /// <param name="list">The backing list</param>
        /// <param name="comparer">The comparer to use when inserting elements</param>
        private ConcurrentSortedList(List<T> list, IComparer<T> comparer)
        {
            Comparer = comparer;
            _list = list;
            _lockObject = new object();
        }

        public int Count
        {
            get
            {
                using (LockForRead())
                {
                    return _list.Count;
                }
            }
        }

        /// <summary>
        /// Replacing the comparer with items present does not re-sort the list, leaving binary
        /// searches on the old order.
        /// </summary>
        public IComparer<T> Comparer
        {
            get;
            set;
        }

        /// <summary>
        /// Gets the maximum element.
        /// </summary>
        public T Max { get; private set; }

        /// <summary>
        /// Gets the minimum element.
        /// </summary>
        public T Min { get; private set; }

        public bool IsReadOnly
        {
            get
            {
                return false;
            }
        }

        public T this[int index]
        {
            get
            {
                using (LockForRead())
                {
                    return _list[index];
                }
            }
            set
            {
                throw new NotSupportedException();
            }
        }

        public void Dispose()
        {
            GC.SuppressFinalize(this);
        }

        public IEnumerator<T> GetEnumerator()
        {
            // The lock is held until the enumeration finishes or the enumerator is disposed, and
            // other threads block meanwhile.
            using (LockForRead())
            {
                foreach (T t in _list)
                {
                    yield return t;
                }
            }
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        public void Add(T item)
        {
            // Nulls are rejected so the comparer never has to compare a null item.
            if (item == null)
            {
                throw new ArgumentNullException("item");
            }

            using (LockForWrite())
            {
                // Items above Max are appended and items below Min are put at the front, skipping
                // the binary search.
                if (_list.Count == 0 || Comparer.Compare(Max, item) < 0)
                {
                    _list.Add(item);
                    Max = item;

                    // The first item must set both bounds because Min still holds default(T).
                    if (_list.Count == 1)
                    {
                        Min = item;
                    }
                }
                else if (Comparer.Compare(Min, item) > 0)
                {
                    _list.Insert(0, item);
                    Min = item;

                    if (_list.Count == 1)
                    {
                        Max = item;
                    }
                }
                else
                {
                    int insertionIndex = _list.BinarySearch(item, Comparer);
                    if (insertionIndex < 0)
                    {
                        // A negative result is the bitwise complement of the insertion point,
                        // which keeps the order.
                        insertionIndex = ~insertionIndex;
                    }
                    _list.Insert(insertionIndex, item);
                }
            }
        }

        public void Clear()
        {
            using (LockForWrite())
            {
                _list.Clear();
                UpdateMaxMinValues();
            }
        }

        public bool Contains(T item)
        {
            using (LockForRead())
            {
                // Binary search relies on the sorted order that Add keeps.
                return (_list.BinarySearch(item, Comparer) >= 0);
            }
        }

        public void CopyTo(T[] array, int arrayIndex)
        {
            using (LockForRead())
            {
                _list.CopyTo(array, arrayIndex);
            }
        }

        public bool Remove(T item)
        {
            using (LockForWrite())
            {
                int index = _list.BinarySearch(item, Comparer);

                if (index >= 0)
                {
                    _list.RemoveAt(index);
                    // Removing either end changes Min or Max, so both are read again from the
                    // list.
                    UpdateMaxMinValues();

                    return true;
                }

                return false;
            }
        }

        public void UpdateExistingItem(T item)
        {
            using (LockForWrite())
            {
                // Finds the element that compares equal and replaces it in place; the new item
                // must sort to the same position or the order breaks.
                int index = _list.BinarySearch(item, Comparer);

                if (index < 0)
                {
                    return;
                }

                _list[index] = item;
            }
        }

        /// <summary>
        /// Searches the entire sorted list for an element using the specified predicate
        /// and returns a list of matching elements
        /// </summary>
        /// <param name="match">
        /// The System.Predicate delegate that defines the conditions of the 
        /// elements to search for.
        /// </param>
        /// <returns>
        /// A list of elements matching specified condition
        /// </returns>
        public ICollection<T> FindAll(Predicate<T> match)
        {
            using (LockForRead())
            {
                return _list.FindAll(match);
            }
        }

        public int IndexOf(T item)
        {
            using (LockForRead())
            {
                // Returns the binary search result, so a missing item gives a negative number
                // rather than -1 alone.
                return _list.BinarySearch(item, Comparer);
            }
        }

        /// <summary>
        /// Position-based inserts and sets are refused because they could break the sorted order.
        /// </summary>
        public void Insert(int index, T item)
        {
            throw new NotSupportedException();
        }

        public void RemoveAt(int index)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Read and write both take the same exclusive monitor; readers do not run in parallel.
        /// </summary>
        public IDisposable LockForRead()
        {
            return new LockWrapper(this);
        }

        public IDisposable LockForWrite()
        {
            return new LockWrapper(this);
        }

        /// <summary>
        /// Updates the minimum and maximum values from the list.
        /// </summary>
        private void UpdateMaxMinValues()
        {
            if (_list.Count > 0)
            {
                Min = _list[0];
                Max = _list[_list.Count - 1];
            }
            else
            {
                Max = default(T);
                Min = default(T);
            }
        }
    }
}
