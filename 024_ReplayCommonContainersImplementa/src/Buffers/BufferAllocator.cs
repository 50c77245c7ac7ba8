namespace Replay.Common.Containers.Implementation.Buffers
{
    using System;
    using System.Collections.Generic;
    using System.Diagnostics.CodeAnalysis;
    using System.Runtime;
    using System.Runtime.InteropServices;
    using System.Threading;

    using Replay.Common.Containers.Contracts.Buffers;
    using Replay.Common.Containers.Contracts.Collections;
    using Replay.Common.Containers.Implementation.Collections;
    using Replay.Common.Containers.Implementation.Resources;
    using Replay.Logging;

    /// <summary>
    /// Allocates buffers, each holding a specified number of unmanaged typed elements.
    /// </summary>
    /// <typeparam name="T">
    /// The type of buffer.
    /// </typeparam>
    /// <remarks>
    /// Thread safe.
    /// </remarks>
    [SuppressMessage(
        "Microsoft.Maintainability",
        "CA1506:AvoidExcessiveClassCoupling",
        Justification = "Reviewed. Suppression is OK here.")]
    public sealed class BufferAllocator<T> : IBufferAllocator<T>
        where T : struct
    {
        /// <summary>
        /// The X logger.
        /// </summary>
        [SuppressMessage(
            "Microsoft.Design",
            "CA1000:DoNotDeclareStaticMembersOnGenericTypes",
            Justification = "Reviewed. Suppression is OK here.")]
        private static readonly ILogger _logger = LoggerFactory.Instance.GetCurrentClassLogger();

        /// <summary>
        /// The number of buffers that will be created initially.
        /// </summary>
        private readonly ulong _bufferCount;

        /// <summary>
        /// The size in elements of each buffer.
        /// </summary>
        private readonly uint _bufferSize;

        /// <summary>
        /// The list of available (unallocated) buffers.
        /// </summary>
        private LookasideList<IBuffer<T>> _bufferList;

        /// <summary>
        /// The list of buckets.
        /// </summary>
        private List<AdHocBuffer<T>> _buckets;

        /// <summary>
        /// The current count of allocated buffers.
        /// </summary>
        private long _allocatedBuffersOutstanding;

        /// <summary>
        /// The maximum number of allocated buffers outstanding at any given point in time.
        /// </summary>
        private long _maxAllocatedBuffersOutstanding;

        /// <summary>
        /// Initializes a new instance of the <see cref="BufferAllocator&lt;T&gt;"/> class.
        /// </summary>
        /// <param name="numberOfBuckets">The number of buckets.</param>
        /// <param name="bufferCount">
        /// The number of buffers to pre-allocate (total, divided among the number of buckets).
        /// </param>
        /// <param name="bufferSize">
        /// The size in elements of each buffer.
        /// </param>
        public BufferAllocator(uint numberOfBuckets, ulong bufferCount, uint bufferSize)
        {
            // Zero buckets would make the per-bucket division below divide by zero.
            if (numberOfBuckets < 1)
            {
                throw new ArgumentOutOfRangeException("numberOfBuckets", numberOfBuckets, ContainersImplementationLocalization.TheNumberOfBucketsToAllocateMustBeGreaterThanZero);
            }

            if (bufferCount < 1)
            {
                throw new ArgumentOutOfRangeException("bufferCount", bufferCount, ContainersImplementationLocalization.TheBufferCountMustBeAtLeastOne);
            }

            _bufferCount = bufferCount;
            _bufferSize = bufferSize;

            _allocatedBuffersOutstanding = 0;

            // If creating the buckets or the buffers fails, the buckets already created are
            // disposed before the exception propagates.
            try
            {
                // Allocate enough buffers to ensure at least one bucket is allocated.
                ulong buffersPerBucket = (bufferCount + numberOfBuckets - 1) / numberOfBuckets;
                // buffersPerBucket is bufferCount divided by numberOfBuckets, rounded up. For example,
                // 10 buffers over 4 buckets gives (10 + 4 - 1) / 4 = 3.
                if (buffersPerBucket < 1)
                {
                    buffersPerBucket = 1;
                }

                // This is in elements, not bytes: 3 buffers of 256 elements make each bucket 768
                // elements long.
                ulong bucketSize = buffersPerBucket * bufferSize;

                // Create the buckets.
                this.CreateBuckets(numberOfBuckets, bucketSize);

                // Create the buffers and put them in the lookaside list.
                this.CreateBuffers(numberOfBuckets, bucketSize, bufferSize);
            }
            catch
            {
                DisposeBuckets();
                throw;
            }
        }

        /// <summary>
        /// Gets the size in elements of buffers from this allocator.
        /// </summary>
        public uint BufferSize
        {
            get
            {
                return _bufferSize;
            }
        }

        /// <summary>
        /// Gets the current count of allocated buffers.
        /// </summary>
        public ulong AllocatedBuffersOutstanding
        {
            get
            {
                return (ulong)Interlocked.Read(ref _allocatedBuffersOutstanding);
            }
        }

        /// <summary>
        /// Gets the maximum number of allocated buffers outstanding at any gieven point in time.
        /// </summary>
        public ulong MaxAllocatedBuffersOutstanding
        {
            get
            {
                return (ulong)Interlocked.Read(ref _maxAllocatedBuffersOutstanding);
            }
        }

        /// <summary>
        /// Gets the next available buffer.
        /// </summary>
        /// <returns>
        /// The buffer.
        /// </returns>
        public IBuffer<T> Get()
        {
            // The list was given CreateAdHocBuffer as its factory, so the item returned may be an
            // ad-hoc buffer rather than a Buffer<T>.
            IBuffer<T> buffer = _bufferList.Get();

            // The buffer type can be IBuffer<T> or AdHocBuffer<T>. The IBuffer implementation needs this flag so that it can correctly report usage errors such as double disposal.
            Buffer<T> boundedBuffer = buffer as Buffer<T>;
            if (boundedBuffer != null)
            {
                boundedBuffer.Active = true;
            }

            // The peak is raised with a single CompareExchange against the value just read.
            long allocatedBuffersOutstanding = Interlocked.Increment(ref _allocatedBuffersOutstanding);
            long maxAllocatedBuffersOutstanding = Interlocked.Read(ref _maxAllocatedBuffersOutstanding);
            if (allocatedBuffersOutstanding > maxAllocatedBuffersOutstanding)
            {
                Interlocked.CompareExchange(ref _maxAllocatedBuffersOutstanding, allocatedBuffersOutstanding, maxAllocatedBuffersOutstanding);
            }

            return buffer;
        }

        /// <summary>
        /// Releases the specified buffer to the csllection.
        /// </summary>
        /// <param name="item">
        /// The buffer.
        /// </param>
        public void Release(IBuffer<T> item)
        {
            Buffer<T> buffer = item as Buffer<T>;
            if (buffer != null)
            {
                // Inactive means already released or never handed out, so a second Release of the
                // same Buffer<T> throws here before the count is touched.
                if (!buffer.Active)
                {
                    throw new InvalidOperationException(ContainersImplementationLocalization.TryingToReleaseBufferThatIsNotActive);
                }

                // Active is cleared before the buffer re-enters the list, so the getters throw for
                // anyone still holding the old reference.
                buffer.Active = false;
                Interlocked.Decrement(ref _allocatedBuffersOutstanding);

                // The buffer type can be IBuffer<T> or AdHocBuffer<T>. Only return IBuffer implementations to the lookaside list.
                _bufferList.Release(buffer);
            }
            else
            {
                // Items that are not Buffer<T>, such as the ad-hoc buffers, only lower the
                // outstanding count here and are not put back in the list.
                Interlocked.Decrement(ref _allocatedBuffersOutstanding);
            }
        }

        /// <summary>
        /// Clears the buffers by releasing all of the reserves.
        /// Throws an exception if leaks are detected (not all outstanding buffers were released).
        /// This method can only be called once before the object is re-initialized.
        /// </summary>
        public void ClearAndThrowIfLeaks()
        {
            try
            {
                // The buckets are disposed even when leaks are reported, so the backing arrays are
                // released either way.
                _bufferList.ClearAndThrowIfLeaks();
            }
            finally
            {
                DisposeBuckets();
            }
        }

        /// <summary>
        /// Clears the buffers by releasing all of the reserves.
        /// This method can only be called once before the object is re-initialized.
        /// </summary>
        public void Clear()
        {
            try
            {
                _bufferList.Clear();
            }
            finally
            {
                DisposeBuckets();
            }
        }

        /// <summary>
        /// Releases all resources used by this allocator.
        /// </summary>
        public void Dispose()
        {
            _logger.Debug(
                "Disposing buffer allocator <{0}>.  A total of {1} buffers were pre-allocated; there are {2} still in use (should be zero unless there's a bug), and the peak buffer usage was {3}",
                typeof(T).FullName,
                _bufferCount,
                Interlocked.Read(ref _allocatedBuffersOutstanding),
                Interlocked.Read(ref _maxAllocatedBuffersOutstanding));

            Clear();
        }

        /// <summary>
        /// Releases the specified buffer to the available buffers.
        /// </summary>
        /// <param name="buffer">
        /// The buffer to release.
        /// </param>
        /// <remarks>
        /// This is called by the <see cref="Dispose()"/> method of the <see cref="Buffer<T>"/> class.
        /// </remarks>
        internal void ReleaseBuffer(Buffer<T> buffer)
        {
            Release(buffer);
        }

        /// <summary>
        /// Creates the buckets.
        /// </summary>
        /// <param name="numberOfBuckets">The number of buckets.</param>
        /// <param name="bucketSize">
        /// The bucket size.
        /// </param>
        /// <exception cref="InsufficientMemoryException">When the requested amount of memory is not available.</exception>
        private void CreateBuckets(uint numberOfBuckets, ulong bucketSize)
        {
            // This is the marshaled size of T. It is used only for the reservation and the log;
            // the bucket arrays are sized in elements.
            ulong entrySize = (ulong)Marshal.SizeOf(typeof(T));
            ulong contiguousBytes = entrySize * bucketSize * numberOfBuckets;

            _logger.Debug(
                "Creating bucket buffers which will reserve {0} of memory ({1} buckets, each with {2} elements of type {3}, the size of which is {4})",
                ByteCount.Format(contiguousBytes),
                numberOfBuckets,
                bucketSize,
                typeof(T),
                entrySize);

            try
            {
                // Reserve the memory in megabytes when at least one megabyte is requested.
                MemoryFailPoint memoryFailPoint = null;
                // MemoryFailPoint takes whole megabytes, so requests under 1048576 bytes skip the
                // reservation. 3,000,000 bytes reserves 2 MB because the division truncates.
                if (contiguousBytes >= 1048576)
                {
                    memoryFailPoint = new MemoryFailPoint((int)(contiguousBytes / 1048576));
                }

                try
                {
                    // The fail point only checks availability up front. It is disposed once the
                    // arrays exist, whether or not their allocation succeeded.
                    _buckets = new List<AdHocBuffer<T>>((int)numberOfBuckets);
                    for (uint index = 0; index < numberOfBuckets; index++)
                    {
                        T[] block = new T[bucketSize];
                        _buckets.Add(new AdHocBuffer<T>(block));
                    }
                }
                finally
                {
                    if (memoryFailPoint != null)
                    {
                        memoryFailPoint.Dispose();
                    }
                }
            }
            catch (InsufficientMemoryException)
            {
                // Only the fail point's InsufficientMemoryException is logged here. An
                // OutOfMemoryException from the arrays themselves goes straight to the
                // constructor's catch.
                _logger.Error(
                    "Unable to create a memory fail point to reserve {0} of memory ({1} buckets, each with {2} elements of type {3}, the size of which is {4})",
                    ByteCount.Format(contiguousBytes),
                    numberOfBuckets,
                    bucketSize,
                    typeof(T),
                    entrySize);

                throw;
            }
        }

        /// <summary>
        /// Creates the buffers from the buckets and puts the buffers in our lookaside list.
        /// </summary>
        /// <param name="numberOfBuckets">The number of buckets.</param>
        /// <param name="bucketSize">The size in units of T of each bucket.</param>
        /// <param name="bufferSize">The buffer size in units of T.</param>
        private void CreateBuffers(uint numberOfBuckets, ulong bucketSize, uint bufferSize)
        {
            // bucketSize / bufferSize is the number of buffers carved from each bucket, for
            // example 768 / 256 = 3. A bufferSize of zero makes this division throw, and the
            // constructor then disposes the buckets.
            ulong buffersPerBucket = bucketSize / bufferSize;
            _bufferList = new LookasideList<IBuffer<T>>(0, (uint)(numberOfBuckets * buffersPerBucket), 0, CreateAdHocBuffer);

            // This yields numberOfBuckets times that count in buffers. In the example that is 4 *
            // 3 = 12 for 10 requested, because rounding up adds spares.
            foreach (AdHocBuffer<T> bucket in _buckets)
            {
                // Buffers are adjacent, non-overlapping slices: with bufferSize 256, the offsets
                // within each bucket's block are 0, 256 and 512.
                for (uint bufferIndex = 0; bufferIndex < buffersPerBucket; bufferIndex++)
                {
                    _bufferList.Add(new Buffer<T>(this, bucket.Block, bufferIndex * bufferSize, bufferSize));
                }
            }
        }

        /// <summary>
        /// Creates an ad-hoc buffer.
        /// </summary>
        /// <returns>The ad-hoc buffer.</returns>
        private IBuffer<T> CreateAdHocBuffer()
        {
            // Each ad-hoc buffer is a separate array of bufferSize elements that hands itself back
            // to this allocator when disposed.
            _logger.Warn(
                "BufferAllocator<{0}> has exhausted initial reserve of buffers and is creating an ad-hoc buffer.  This indicates a potential performance problem",
                typeof(T));

            return new AdHocBufferFromAllocator<T>(_bufferSize, this);
        }

        /// <summary>
        /// Releases the buckets.
        /// </summary>
        private void DisposeBuckets()
        {
            // _buckets is null when CreateBuckets threw before assigning it, and the constructor's
            // catch still calls this. Clearing the list afterwards makes a second call dispose
            // nothing.
            if (_buckets == null)
            {
                return;
            }

            foreach (AdHocBuffer<T> bucket in _buckets)
            {
                bucket.Dispose();
            }

            _buckets.Clear();
        }
    }
}
