/*
 * Wraps a SortedSet so that each member runs inside a lock scope taken from one
 * ReaderWriterLockSlim. Queries use LockForRead and changes use LockForWrite, each released by
 * disposing the returned object at the end of a using block. Enumeration holds the read scope for
 * the whole foreach, so writers on other threads wait until the loop finishes or the enumerator is
 * disposed. The same two lock methods are public, so a caller can group several calls under one
 * scope.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Threading;
using Replay.Common.Containers.Contracts.Collections;

namespace Replay.Common.Containers.Implementation.Collections
{
    /// <summary>
    /// A thread-safe sorted set
    /// </summary>
    /// <typeparam name="T"></typeparam>
    public class ConcurrentSortedSet<T> : IConcurrentSortedSet<T>
    {
        /// <summary>
        /// Created with SupportsRecursion, so a thread already inside a scope, for example in a
        /// foreach over this set, may call Count or Contains without the lock refusing the nested
        /// entry.
        /// </summary>
        private ReaderWriterLockSlim _lock;
        private readonly SortedSet<T> _sortedSet;

        /// <summary>
        /// Initializes a new instance of the <see cref="ConcurrentSortedSet{T}"/> class.
        /// </summary>
        public ConcurrentSortedSet()
            : this(new SortedSet<T>())
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ConcurrentSortedSet{T}"/> class
        /// using the specified <see cref="System.Collections.Generic.IComparer{T}"/> implementation.
        /// </summary>
        /// <param name="comparer">The IComparer{T} implementation to use when comparing elements.</param>
        public ConcurrentSortedSet(IComparer<T> comparer)
            : this(new SortedSet<T>(comparer))
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ConcurrentSortedSet{T}"/> class
        /// that contains elements copied from the specified <paramref name="collection"/>
        /// and uses the Default IComparer{T} for the set type.
        /// </summary>
        /// <param name="collection"> The collection whose elements are copied to the new
        /// SortedList</param>
        public ConcurrentSortedSet(IEnumerable<T> collection)
            : this(new SortedSet<T>(collection))
        {
        }

        private ConcurrentSortedSet(SortedSet<T> sortedSet)
        {
            _sortedSet = sortedSet;
            // The SortedSet given here is owned by this instance alone; each constructor builds a
            // new one, copying elements from a collection and dropping any that the comparer
            // treats as duplicates.
            _lock = new ReaderWriterLockSlim(LockRecursionPolicy.SupportsRecursion);
        }

        public int Count
        {
            get
            {
                using (LockForRead())
                {
                    return _sortedSet.Count;
                }
            }
        }

        public bool IsReadOnly
        {
            get
            {
                return false;
            }
        }

        /// <summary>
        /// An iterator, so the read scope opens on the first MoveNext and closes only when
        /// iteration ends or the enumerator is disposed; an enumerator that is abandoned without
        /// disposal keeps the scope open.
        /// </summary>
        public IEnumerator<T> GetEnumerator()
        {
            using (LockForRead())
            {
                foreach (T item in _sortedSet)
                {
                    yield return item;
                }
            }
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        /// <summary>
        /// Adding an item already present leaves the set unchanged; this overload discards the
        /// result that the ISet&lt;T&gt;.Add below returns.
        /// </summary>
        public void Add(T item)
        {
            using (LockForWrite())
            {
                _sortedSet.Add(item);
            }
        }

        /// <summary>
        /// Returns false when the comparer finds an equal element already in the set.
        /// </summary>
        bool ISet<T>.Add(T item)
        {
            using (LockForWrite())
            {
                return _sortedSet.Add(item);
            }
        }

        /// <summary>
        /// The other sequence is enumerated while the write scope is held, so other threads cannot
        /// see a partly merged set.
        /// </summary>
        public void UnionWith(IEnumerable<T> other)
        {
            using (LockForWrite())
            {
                _sortedSet.UnionWith(other);
            }
        }

        public void IntersectWith(IEnumerable<T> other)
        {
            using (LockForWrite())
            {
                _sortedSet.IntersectWith(other);
            }
        }

        public void ExceptWith(IEnumerable<T> other)
        {
            using (LockForWrite())
            {
                _sortedSet.ExceptWith(other);
            }
        }

        public void SymmetricExceptWith(IEnumerable<T> other)
        {
            using (LockForWrite())
            {
                _sortedSet.SymmetricExceptWith(other);
            }
        }

        public bool IsSubsetOf(IEnumerable<T> other)
        {
            using (LockForRead())
            {
                return _sortedSet.IsSubsetOf(other);
            }
        }

        public bool IsSupersetOf(IEnumerable<T> other)
        {
            using (LockForRead())
            {
                return _sortedSet.IsSupersetOf(other);
            }
        }

        public bool IsProperSupersetOf(IEnumerable<T> other)
        {
            using (LockForRead())
            {
                return _sortedSet.IsProperSupersetOf(other);
            }
        }

        public bool IsProperSubsetOf(IEnumerable<T> other)
        {
            using (LockForRead())
            {
                return _sortedSet.IsProperSubsetOf(other);
            }
        }

        public bool Overlaps(IEnumerable<T> other)
        {
            using (LockForRead())
            {
                return _sortedSet.Overlaps(other);
            }
        }

        /// <summary>
        /// Unlike the other comparison queries, this one goes through LockForWrite.
        /// </summary>
        public bool SetEquals(IEnumerable<T> other)
        {
            using (LockForWrite())
            {
                return _sortedSet.SetEquals(other);
            }
        }

        public void Clear()
        {
            using (LockForWrite())
            {
                _sortedSet.Clear();
            }
        }

        public bool Contains(T item)
        {
            using (LockForRead())
            {
                return _sortedSet.Contains(item);
            }
        }

        public void CopyTo(T[] array, int arrayIndex)
        {
            using (LockForRead())
            {
                _sortedSet.CopyTo(array, arrayIndex);
            }
        }

        public bool Remove(T item)
        {
            using (LockForWrite())
            {
                return _sortedSet.Remove(item);
            }
        }

        /// <summary>
        /// Setting the field to null makes a repeated Dispose a no-op.
        /// </summary>
        public void Dispose()
        {
            if (_lock != null)
            {
                _lock.Dispose();
                _lock = null;
            }
        }

        public IDisposable LockForRead()
        {
            return new ReadLock(_lock);
        }

        public IDisposable LockForWrite()
        {
            return new WriteLock(_lock);
        }
    }
}
