/*
 * Keeps values in per-priority lists inside a concurrent dictionary keyed by integer priority,
 * with a shared count and one recursive reader-writer lock around every operation. TryAdd appends
 * a value to its level's list, and TryTake removes the oldest value from the highest non-empty
 * level. The Move and ChangePriority methods relocate a value by removing it from its current list
 * and re-adding it through TryAdd. Priority direction follows the constructor: when max is greater
 * than min, larger keys rank higher, otherwise smaller keys do. A value may appear only once
 * across all levels, which lets lookups return a single priority.
 */
namespace Replay.Common.Containers.Implementation.Collections
{
    using System;
    using System.Collections;
    using System.Collections.Concurrent;
    using System.Collections.Generic;
    using System.Linq;
    using System.Threading;

    using Replay.Common.Containers.Contracts.Collections;
    using Replay.Common.Containers.Implementation.Resources;
    using Replay.Localization.Base.Contracts;

    public class ConcurrentPriorityQueue<TPriority, TValue> : IConcurrentPriorityQueue<TPriority, TValue>
    {
        private readonly ValueSelector _maxValueSelector;

        private readonly ValueSelector _minValueSelector;

        private readonly int _minPriority;

        private readonly int _maxPriority;

        /// <summary>
        /// Maps each priority to the values at that level. A list keeps insertion order, so values
        /// of equal priority leave first-in first-out, and a level's list can stay in the
        /// dictionary empty after its values move out.
        /// </summary>
        private readonly ConcurrentDictionary<int, List<TValue>> _queues;

        /// <summary>
        /// Recursion support is required: write-locked Move methods reach TryAdd, which takes the
        /// write lock again, and CopyTo and ToArray nest read locks.
        /// </summary>
        private ReaderWriterLockSlim _guard;

        /// <summary>
        /// Changed only through Interlocked while the write lock is held, so Count can be read
        /// without taking the lock.
        /// </summary>
        private int _count;

        public int Count => _count;

        public int MinPriority => _minPriority;

        public int MaxPriority => _maxPriority;

        /// <summary>
        /// Not available; LockForRead and LockForWrite expose the guard for holding it across
        /// several calls.
        /// </summary>
        public object SyncRoot
        {
            get
            {
                throw new NotSupportedException();
            }
        }

        public bool IsSynchronized => false;

        public ConcurrentPriorityQueue(int min, int max)
        {
            _minPriority = min;
            _maxPriority = max;
            ValueSelector minSelector = Math.Min;
            ValueSelector maxSelector = Math.Max;
            // With min 0 and max 10 the upper clamp is Math.Min, so MoveUp from 10 gives min(10,
            // 11) = 10. With min 10 and max 0 it becomes Math.Max, so MoveUp from 0 gives max(0,
            // -1) = 0.
            _maxValueSelector = max > min ? minSelector : maxSelector;
            _minValueSelector = max > min ? maxSelector : minSelector;
            _queues = new ConcurrentDictionary<int, List<TValue>>();
            _guard = new ReaderWriterLockSlim(LockRecursionPolicy.SupportsRecursion);
            _count = 0;
        }

        public void MoveUp(TValue value)
        {
            using (LockForWrite())
            {
                ThrowIfItemDoesntExist(value);
                int oldPriority = GetItemPriority(value);
                // Raising means +1 on a normal range and -1 on an inverted one, and the clamp
                // below stops at the top level. An item already at the top is removed and
                // re-appended to the back of its own list.
                int newPriority = _maxPriority > _minPriority ? oldPriority + 1 : oldPriority - 1;
                newPriority = _maxValueSelector(_maxPriority, newPriority);
                ChangePriority(oldPriority, newPriority, value);
            }
        }

        public void MoveDown(TValue value)
        {
            using (LockForWrite())
            {
                ThrowIfItemDoesntExist(value);
                int oldPriority = GetItemPriority(value);
                // Mirror of MoveUp: step toward _minPriority, then clamp with the opposite
                // selector so the bottom level is never passed.
                int newPriority = _maxPriority > _minPriority ? oldPriority - 1 : oldPriority + 1;
                newPriority = _minValueSelector(_minPriority, newPriority);
                ChangePriority(oldPriority, newPriority, value);
            }
        }

        public void MoveToTop(TValue value)
        {
            using (LockForWrite())
            {
                ThrowIfItemDoesntExist(value);
                int oldPriority = GetItemPriority(value);
                ChangePriority(oldPriority, _maxPriority, value);
            }
        }

        public void MoveToBottom(TValue value)
        {
            using (LockForWrite())
            {
                ThrowIfItemDoesntExist(value);
                int oldPriority = GetItemPriority(value);
                ChangePriority(oldPriority, _minPriority, value);
            }
        }

        public void ChangePriority(int newPriority, TValue value)
        {
            using (LockForWrite())
            {
                // Unlike the Move methods, an absent value is ignored rather than throwing. An
                // unchanged priority skips the move, so the item keeps its place in its list.
                if (!IsItemExist(value))
                {
                    return;
                }

                int oldPriority = GetItemPriority(value);
                if (oldPriority != newPriority)
                {
                    ChangePriority(oldPriority, newPriority, value);
                }
            }
        }

        public bool TryAdd(KeyValuePair<int, TValue> item)
        {
            using (LockForWrite())
            {
                // The existence check scans every list. A value already present at any priority is
                // rejected, even when the key differs.
                if (IsItemExist(item.Value))
                {
                    return false;
                }

                if (!_queues.TryGetValue(item.Key, out List<TValue> queue))
                {
                    // The first value at a new priority creates that level's list.
                    queue = _queues[item.Key] = new List<TValue>();
                }

                queue.Add(item.Value);
                Interlocked.Increment(ref _count);
            }

            return true;
        }

        public bool TryTake(out KeyValuePair<int, TValue> item)
        {
            using (LockForWrite())
            {
                if (Count > 0)
                {
                    // Empty lists are filtered out because moved items leave their old level's
                    // list behind. With min 0, max 10 and values at levels 3 and 7, level 7 is
                    // chosen.
                    KeyValuePair<int, List<TValue>> queue = _maxPriority > _minPriority
                        ? _queues.Where(pair => pair.Value.Count > 0).OrderByDescending(pair => pair.Key).First()
                        : _queues.Where(pair => pair.Value.Count > 0).OrderBy(pair => pair.Key).First();
                    // Index 0 is the earliest-added value still at that level.
                    TValue value = queue.Value[0];
                    queue.Value.RemoveAt(0);
                    item = new KeyValuePair<int, TValue>(queue.Key, value);
                    Interlocked.Decrement(ref _count);
                    return true;
                }
            }

            item = default(KeyValuePair<int, TValue>);
            return false;
        }

        public void CopyTo(Array array, int index)
        {
            using (LockForRead())
            {
                // An array of any other element type becomes null through the as cast and is
                // reported as a null array by the overload.
                CopyTo(array as KeyValuePair<int, TValue>[], index);
            }
        }

        public void CopyTo(KeyValuePair<int, TValue>[] array, int index)
        {
            using (LockForRead())
            {
                if (array == null)
                {
                    throw new ArgumentNullException(nameof(array), ContainersImplementationLocalization.ArrayCannotBeNullReference);
                }

                if (index < 0)
                {
                    throw new ArgumentOutOfRangeException(nameof(index), ContainersImplementationLocalization.IndexMustBeGreaterThan);
                }

                // The snapshot comes from ToArray, so entries land in dictionary enumeration
                // order, not priority order. Array.CopyTo throws when the target has too little
                // room after index.
                ToArray().CopyTo(array, index);
            }
        }

        public KeyValuePair<int, TValue>[] ToArray()
        {
            using (LockForRead())
            {
                if (Count > 0)
                {
                    // Each non-empty level becomes a sequence of (priority, value) pairs, and
                    // Aggregate concatenates them into one array.
                    return _queues
                        .Where(item => item.Value.Count > 0)
                        .Select(pair => pair.Value
                            .Select(data => new KeyValuePair<int, TValue>(pair.Key, data)))
                        .Aggregate((current, queue) => current.Concat(queue))
                        .ToArray();
                }

                // An empty Dictionary yields an empty pair array.
                return new Dictionary<int, TValue>().ToArray();
            }
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        public IEnumerator<KeyValuePair<int, TValue>> GetEnumerator()
        {
            // Because this is an iterator, the read lock is taken on the first MoveNext. It is
            // held until enumeration ends or the enumerator is disposed, and writers wait
            // meanwhile.
            using (LockForRead())
            {
                var pairs = _queues.SelectMany(pair => pair.Value, (pair, value) => new KeyValuePair<int, TValue>(pair.Key, value));
                foreach (var pair in pairs)
                {
                    yield return pair;
                }
            }
        }

        public IDisposable LockForRead()
        {
            return new ReadLock(_guard);
        }

        public IDisposable LockForWrite()
        {
            return new WriteLock(_guard);
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Only the disposing path releases the lock. A repeated call finds _guard null and
                // does nothing.
                if (_guard != null)
                {
                    _guard.Dispose();
                    _guard = null;
                }
            }
        }

        private bool IsItemExist(TValue value)
        {
            return
                _queues
                    .Count(item => item.Value.Count(data => data.Equals(value)) > 0)
                > 0;
        }

        private void ThrowIfItemDoesntExist(TValue value)
        {
            // Uses the same scan as IsItemExist, then throws ArgumentException with a localized
            // message that includes the value.
            int matchesCount =
                _queues
                    .Count(item => item.Value.Count(data => data.Equals(value)) > 0);
            if (matchesCount == 0)
            {
                throw new ArgumentException(SafeFormatter.Format(ContainersImplementationLocalization.Culture, ContainersImplementationLocalization.AgentDoesnPresentInQueue, value), nameof(value));
            }
        }

        private int GetItemPriority(TValue value)
        {
            // Callers check existence first. SingleOrDefault would throw if a value sat in two
            // lists and returns key 0 when it is in none; TryAdd's uniqueness rule and the prior
            // checks keep both cases away.
            KeyValuePair<int, List<TValue>> matches =
                _queues
                    .Where(item => item.Value.Count(data => data.Equals(value)) > 0)
                    .SingleOrDefault();
            return matches.Key;
        }

        private void ChangePriority(int oldPriority, int newPriority, TValue value)
        {
            // Rebuilds the old level's list without the value instead of removing in place, which
            // drops every equal entry, then re-adds the value at the new level.
            List<TValue> updatedOldQueue =
                new List<TValue>(
                    _queues[oldPriority]
                        .Where(data => !data.Equals(value)));
            _queues[oldPriority] = updatedOldQueue;
            TryAdd(new KeyValuePair<int, TValue>(newPriority, value));
            // TryAdd incremented the count, so this decrement leaves Count unchanged for a move.
            Interlocked.Decrement(ref _count);
        }
    }
}
