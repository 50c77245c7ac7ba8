using System;
using System.Collections;
using System.Collections.Concurrent;
using System.Collections.Generic;

namespace Replay.Common.Containers.Implementation.Collections
{
    /// <summary>
    /// A lock free concurrent Collection! Ordering is not enforced, 
    /// thus you have to sort before displaying!
    /// </summary>
    /// <typeparam name="T"></typeparam>
    public sealed class LockFreeConcurrentCollection<T> : ICollection<T>
    {
        // The default capacity, same as Dictionary
        private const int DefaultCapacity = 16;

        // same as Dictionary
        private const int ConcurrentLevel = 8;
        /// <summary>
        /// A dictionary used as a set: keys are the items and the int value is unused.
        /// </summary>
        private readonly ConcurrentDictionary<T, int> _list;

        /// <summary>
        /// Initializes a new instance of <see cref="LockFreeConcurrentCollection{T}"/> with <see cref="DefaultCapacity"/>
        /// </summary>
        public LockFreeConcurrentCollection()
            : this(DefaultCapacity)
        {
        }

        /// <summary>
        /// Initializes a new instance of <see cref="LockFreeConcurrentCollection{T}"/> with <paramref name="capacity"/>
        /// </summary>
        public LockFreeConcurrentCollection(int capacity)
        {
            // The first argument is the concurrency level, the second the initial capacity.
            _list = new ConcurrentDictionary<T, int>(ConcurrentLevel, capacity);
        }

        public int Count
        {
            get
            {
                return _list.Count;
            }
        }

        public bool IsReadOnly
        {
            get
            {
                return false;
            }
        }

        public IEnumerator<T> GetEnumerator()
        {
            // Enumerates a snapshot of the keys, so changes made during enumeration are not seen.
            return _list.Keys.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        public void Add(T item)
        {
            // Duplicates are silently ignored, so the collection holds each item only once.
            _list.TryAdd(item, 0);
        }

        public void AddRange(IEnumerable<T> items)
        {
            foreach (T item in items)
            {
                // Each item is added on its own; other threads can see a partly added range.
                _list.TryAdd(item, 0);
            }
        }

        public void Clear()
        {
            _list.Clear();
        }

        public bool Contains(T item)
        {
            return _list.ContainsKey(item);
        }

        public void CopyTo(T[] array, int arrayIndex)
        {
            _list.Keys.CopyTo(array, arrayIndex);
        }

        public bool Remove(T item)
        {
            int ignored;
            return _list.TryRemove(item, out ignored);
        }
    }
}
