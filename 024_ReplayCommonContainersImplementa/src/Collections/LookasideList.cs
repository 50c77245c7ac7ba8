/*
 * Pools reusable objects of T across several bounded buckets, each a BlockingCollection over a
 * ConcurrentStack, so the most recently returned item is handed out first. The constructor
 * validates the sizes, derives the bucket count and per-bucket bounds, and pre-fills each bucket.
 * Get takes from any bucket without waiting and falls back to the create delegate. Release resets
 * an item and returns it to any bucket with room, destroying it when all are full. Dispose
 * completes adding on every bucket and drains them through Clear.
 */
namespace Replay.Common.Containers.Implementation.Collections
{
    using System;
    using System.Collections.Concurrent;

    using Replay.Common.Containers.Contracts.Collections;
    using Replay.Common.Containers.Implementation.Resources;
    using Replay.Logging;

    public class LookasideList<T> : ILookasideList<T>
    {
        /// <summary>
        /// 64 - 2 = 62. The constructor rejects more buckets than this and caps the derived default
        /// at this value.
        /// </summary>
        public const uint MaxBuckets = sizeof(ulong) * 8 - 2;

        private static readonly ILogger _logger = LoggerFactory.Instance.GetCurrentClassLogger();

        private uint _buckets;

        private uint _minItemsPerBucket;

        private uint _maxItemsPerBucket;

        private Func<T> _createNewItemDelegate;

        private Action<T> _resetItemDelegate;

        private Action<T> _destroyItemDelegate;

        private BlockingCollection<T>[] _itemBuckets;

        private bool _disposed;

        public LookasideList(uint minItems, uint maxItems, Func<T> createNewItemDelegate)
            : this(minItems, maxItems, 0, createNewItemDelegate)
        {
        }

        public LookasideList(uint minItems, uint maxItems, uint buckets, Func<T> createNewItemDelegate)
            : this(minItems, maxItems, buckets, createNewItemDelegate, null, null)
        {
        }

        public LookasideList(uint minItems, uint maxItems, uint buckets, Func<T> createNewItemDelegate, Action<T> resetItemDelegate, Action<T> destroyItemDelegate)
        {
            // Requiring minItems strictly below maxItems also forces maxItems to be at least 1.
            if (minItems >= maxItems)
            {
                throw new ArgumentException(
                    ContainersImplementationLocalization.MinitemsMustBeBeLessThanMaxitems,
                    nameof(minItems));
            }

            if (minItems < 0)
            {
                throw new ArgumentException(
                    ContainersImplementationLocalization.MinitemsCannotBeLessThanZero,
                    nameof(minItems));
            }

            if (buckets < 0)
            {
                throw new ArgumentException(
                    ContainersImplementationLocalization.BucketsCannotBeLessThanZero,
                    nameof(buckets));
            }

            // Keeping buckets at or below maxItems makes each bucket's ceiling-divided capacity at
            // least 1, which a bounded BlockingCollection requires.
            if (buckets > maxItems)
            {
                throw new ArgumentException(
                    ContainersImplementationLocalization.BucketsCannotBeGreaterThanMaxitems,
                    nameof(buckets));
            }

            if (buckets > MaxBuckets)
            {
                throw new ArgumentException(
                    ContainersImplementationLocalization.BucketsMustBeLessThanMaxBuckets,
                    nameof(buckets));
            }

            // If it is 0, we use 2 * Environment.ProccesorCount upto 62 (sizeOfULong * 8 - 2)
            if (buckets == 0)
            {
                // With 4 processors and maxItems 100 this gives 8 buckets; with maxItems 5 it
                // gives 1.
                buckets = (uint)(maxItems > (uint)(Environment.ProcessorCount * 2) ? Environment.ProcessorCount * 2 : 1);
                if (buckets > MaxBuckets)
                {
                    buckets = MaxBuckets;
                }
            }

            _logger.Debug("Creating new lookaside list of {0} with [{1},{2}] items, {3} buckets",
                typeof(T).FullName, minItems, maxItems, buckets);

            _buckets = buckets;
            _createNewItemDelegate = createNewItemDelegate;
            _resetItemDelegate = resetItemDelegate;
            _destroyItemDelegate = destroyItemDelegate;

            // Ceiling division: minItems 10 over 4 buckets gives 3 per bucket, so 12 items are
            // created up front. Likewise maxItems 100 over 8 buckets gives 13, for a total
            // capacity of 104.
            _minItemsPerBucket = (minItems + buckets - 1) / buckets;
            _maxItemsPerBucket = (maxItems + buckets - 1) / buckets;

            _itemBuckets = new BlockingCollection<T>[buckets];
            for (var bucket = 0u; bucket < buckets; bucket++)
            {
                _itemBuckets[bucket] = new BlockingCollection<T>(new ConcurrentStack<T>(), (int)_maxItemsPerBucket);
                // Since minItems is below maxItems, the per-bucket minimum never exceeds the
                // bound, so these adds do not block.
                for (var item = 0u; item < _minItemsPerBucket; item++)
                {
                    _itemBuckets[bucket].Add(CreateItem());
                }
            }
        }

        ~LookasideList()
        {
            // Dispose(false) does nothing, so the finalizer releases no items.
            Dispose(false);
        }

        public bool Add(T item)
        {
            // AddToAny waits until some bucket has room. Release, by contrast, never waits and
            // resets the item first.
            return BlockingCollection<T>.AddToAny(_itemBuckets, item) != -1;
        }

        public T Get()
        {
            if (_disposed)
            {
                throw new InvalidOperationException();
            }

            T result;
            // TryTakeFromAny with no timeout returns at once. A result of -1 means every bucket
            // was empty, so a fresh item is created; it joins the pool only when it is released.
            var bucket = BlockingCollection<T>.TryTakeFromAny(_itemBuckets, out result);
            if (bucket == -1)
            {
                result = CreateItem();
            }

            return result;
        }

        public void Release(T item)
        {
            if (_disposed)
            {
                throw new InvalidOperationException();
            }

            // Reset runs before the item is offered back, so items returned through Release sit in
            // the pool already reset.
            if (_resetItemDelegate != null)
            {
                _resetItemDelegate(item);
            }

            var bucket = BlockingCollection<T>.TryAddToAny(_itemBuckets, item);
            if (bucket == -1)
            {
                // All buckets are full, so the item is dropped and handed to the destroy delegate
                // if one was given.
                DestroyItem(item);
            }
        }

        public void ClearAndThrowIfLeaks()
        {
        }

        public void Clear()
        {
            // Drains every bucket; without a destroy delegate the items are simply discarded.
            for (var bucket = 0u; bucket < _buckets; bucket++)
            {
                if (_destroyItemDelegate != null)
                {
                    T item;
                    while (_itemBuckets[bucket].TryTake(out item))
                    {
                        DestroyItem(item);
                    }
                }
                else
                {
                    T item;
                    while (_itemBuckets[bucket].TryTake(out item))
                    {
                    }
                }
            }
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        private void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (!_disposed)
                {
                    // Signal the end of "adding" to the buckets, so that any "waiting" thread can return
                    foreach (var bucket in _itemBuckets)
                    {
                        bucket.CompleteAdding();
                    }

                    // Clear runs after CompleteAdding, so no item can be added back during the
                    // drain. The flag set next makes Get and Release throw.
                    Clear();

                    _disposed = true;
                }
            }
        }

        private T CreateItem()
        {
            return _createNewItemDelegate();
        }

        private void DestroyItem(T item)
        {
            if (_destroyItemDelegate != null)
            {
                _destroyItemDelegate(item);
            }
        }
    }
}
