/*
 * A fixed-capacity dictionary that evicts the least recently used entry and owns what it holds. A
 * Dictionary maps each key to a Node, and the nodes form a doubly linked list running from _head,
 * the most recent, to _tail, the least recent. Add and TryGetValue move the touched node to the
 * head, and Add evicts the tail once Count reaches capacity. Keys and values that implement
 * IDisposable are disposed on eviction and on Clear, and a replaced value is disposed on
 * overwrite. Add, Clear, TryGetValue and the Contains checks run under one lock object, and single
 * entries cannot be removed.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace Replay.Common.O3E.Phantom.Implementation.Internal.DvmCompatibility
{
    public class LruDictionary<TKey, TValue> : IDictionary<TKey, TValue>, IDisposable
    {
        /// <summary>
        /// Gives O(1) lookup of the list node for a key; the map and the list must always hold the
        /// same set of nodes.
        /// </summary>
        private readonly Dictionary<TKey, Node> _entries;
        private readonly uint _capacity;
        private readonly object _lock;
        /// <summary>
        /// Most recently added or read node; null only while the list is empty.
        /// </summary>
        private Node _head;
        /// <summary>
        /// Least recently used node and the next one evicted.
        /// </summary>
        private Node _tail;
        private bool _disposed;

        public LruDictionary(uint capacity)
        {
            _capacity = capacity;
            _entries = new Dictionary<TKey, Node>();
            _lock = new object();
        }

        public int Count => _entries.Count;

        public bool IsReadOnly => false;

        /// <summary>
        /// Returns the inner dictionary's live key collection, read without the lock and without
        /// changing recency.
        /// </summary>
        public ICollection<TKey> Keys => _entries.Keys;

        /// <summary>
        /// Builds a fresh array snapshot of the values on every access.
        /// </summary>
        public ICollection<TValue> Values => _entries.Values.Select(x => x.Value).ToArray();

        public TValue this[TKey key]
        {
            get
            {
                // Reading through the indexer goes via TryGetValue, so it also marks the entry as
                // most recently used.
                if (!TryGetValue(key, out TValue value))
                {
                    throw new KeyNotFoundException();
                }

                return value;
            }
            // Setting an existing key replaces its value and disposes the old one, instead of
            // throwing as Dictionary.Add would.
            set => Add(new KeyValuePair<TKey, TValue>(key, value));
        }

        public IEnumerator<KeyValuePair<TKey, TValue>> GetEnumerator()
        {
            // Order follows the inner Dictionary, not recency, and enumerating does not move any
            // node.
            return _entries.Select(entry => new KeyValuePair<TKey, TValue>(entry.Key, entry.Value.Value)).GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        public void Add(KeyValuePair<TKey, TValue> item)
        {
            lock (_lock)
            {
                if (!_entries.TryGetValue(item.Key, out var node))
                {
                    node = new Node
                    {
                        Key = item.Key,
                        Value = item.Value
                    };

                    // At capacity the tail node is evicted before the new key goes in, so Count
                    // never exceeds capacity once it is reached.
                    if (_entries.Count >= _capacity)
                    {
                        // The evicted key leaves the map first, then RemoveEntry disposes the key
                        // and value if they are IDisposable.
                        _entries.Remove(_tail.Key);
                        RemoveEntry(_tail.Key, _tail.Value);
                        // The tail steps back one node. If that leaves it null, the list held a
                        // single node, so the head is cleared too.
                        _tail = _tail.Previous;
                        if (_tail != null)
                        {
                            _tail.Next = null;
                        }
                        else
                        {
                            _head = null;
                        }
                    }

                    _entries.Add(item.Key, node);
                }
                else
                {
                    // Passing default(TKey) keeps the still-stored key from being disposed along
                    // with the value being replaced.
                    RemoveEntry(default(TKey), node.Value);
                    node.Value = item.Value;
                }

                // New and existing nodes alike become the head.
                MoveToHead(node);

                // On the first insert MoveToHead sets only _head, so the tail is pointed at that
                // same single node here.
                if (_tail == null)
                {
                    _tail = _head;
                }
            }
        }

        public void Clear()
        {
            lock (_lock)
            {
                // Every stored key and value is disposed before the map and the list are dropped.
                foreach (var entry in _entries)
                {
                    RemoveEntry(entry.Key, entry.Value.Value);
                }

                _entries.Clear();
                _head = null;
                _tail = null;
            }
        }

        public bool Contains(KeyValuePair<TKey, TValue> item)
        {
            lock (_lock)
            {
                if (_entries.TryGetValue(item.Key, out var node))
                {
                    // An entry counts as contained only when the key is present and its stored
                    // value equals the given one.
                    return node.Value.Equals(item.Value);
                }

                return false;
            }
        }

        public void CopyTo(KeyValuePair<TKey, TValue>[] array, int arrayIndex)
        {
            lock (_lock)
            {
                // The caller's array must have room from arrayIndex for Count entries; they are
                // written in enumeration order.
                foreach (var entry in this)
                {
                    array[arrayIndex++] = entry;
                }
            }
        }

        public bool ContainsKey(TKey key)
        {
            lock (_lock)
            {
                return _entries.ContainsKey(key);
            }
        }

        public void Add(TKey key, TValue value)
        {
            Add(new KeyValuePair<TKey, TValue>(key, value));
        }

        public bool Remove(KeyValuePair<TKey, TValue> item)
        {
            // Entries leave only through eviction or Clear, so removal is rejected outright.
            throw new NotSupportedException();
        }

        public bool Remove(TKey key)
        {
            throw new NotSupportedException();
        }

        public bool TryGetValue(TKey key, out TValue value)
        {
            lock (_lock)
            {
                value = default(TValue);

                if (!_entries.TryGetValue(key, out var node))
                {
                    return false;
                }

                // A successful lookup counts as a use and moves the node to the front, which is
                // why the lock is needed even for reads.
                MoveToHead(node);
                value = node.Value;

                return true;
            }
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Only the explicit Dispose path clears, which disposes every entry; later calls do
        /// nothing because _disposed is set.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (disposing && !_disposed)
            {
                Clear();
                _head = null;
                _tail = null;
                _disposed = true;
            }
        }

        /// <summary>
        /// Unlinks the node from its neighbours and relinks it as head. Example: the list B,A with
        /// tail A; after MoveToHead(A), B.Next becomes null, A.Next becomes B, B.Previous becomes
        /// A, the head is A and the tail becomes A's old predecessor B.
        /// </summary>
        private void MoveToHead(Node entry)
        {
            // A node that is already head needs no relinking, and a null node is ignored.
            if (entry == _head || entry == null)
            {
                return;
            }

            var next = entry.Next;
            var previous = entry.Previous;

            if (next != null)
            {
                next.Previous = entry.Previous;
            }

            if (previous != null)
            {
                previous.Next = entry.Next;
            }

            entry.Previous = null;
            entry.Next = _head;

            if (_head != null)
            {
                _head.Previous = entry;
            }

            _head = entry;

            // When the tail itself moved to the front, its former predecessor becomes the new
            // tail.
            if (_tail == entry)
            {
                _tail = previous;
            }
        }

        /// <summary>
        /// Disposes the key and value only when they implement IDisposable; other types are left
        /// untouched.
        /// </summary>
        private static void RemoveEntry(TKey key, TValue value)
        {
            if (key is IDisposable disposableKey)
            {
                disposableKey.Dispose();
            }

            if (value is IDisposable disposableValue)
            {
                disposableValue.Dispose();
            }
        }

        /// <summary>
        /// A doubly linked list node that also keeps its key, so eviction can remove the tail from
        /// the map.
        /// </summary>
        private class Node
        {
            public Node Next { get; set; }
            public Node Previous { get; set; }
            public TKey Key { get; set; }
            public TValue Value { get; set; }
        }
    }
}
