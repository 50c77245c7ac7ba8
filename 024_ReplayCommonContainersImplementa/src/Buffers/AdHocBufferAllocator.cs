namespace Replay.Common.Containers.Implementation.Buffers
{
    using System;
    using System.Threading;

    using Replay.Common.Containers.Contracts.Buffers;
    using Replay.Common.Containers.Implementation.Collections;

    /// <summary>
    /// Hands out ad-hoc buffers of a fixed size, each a separate array; a disposed buffer comes back
    /// to a pool of at most maxItems buffers, so it is reused instead of allocated again.
    /// </summary>
    /// <typeparam name="T">The element type.</typeparam>
    public sealed class AdHocBufferAllocator<T> : IBufferAllocator<T>
        where T : struct
    {
        private readonly uint _bufferSize;

        private readonly LookasideList<IBuffer<T>> _bufferList;

        private long _allocatedBuffersOutstanding;

        private long _maxAllocatedBuffersOutstanding;

        public AdHocBufferAllocator(uint bufferSize, uint minItems, uint maxItems)
        {
            _bufferSize = bufferSize;
            _bufferList = new LookasideList<IBuffer<T>>(minItems, maxItems, CreateBuffer);
        }

        public uint BufferSize
        {
            get { return _bufferSize; }
        }

        public ulong AllocatedBuffersOutstanding
        {
            get { return (ulong)Interlocked.Read(ref _allocatedBuffersOutstanding); }
        }

        public ulong MaxAllocatedBuffersOutstanding
        {
            get { return (ulong)Interlocked.Read(ref _maxAllocatedBuffersOutstanding); }
        }

        public IBuffer<T> Get()
        {
            var buffer = (AdHocBufferFromAllocator<T>)_bufferList.Get();
            buffer.InLookasideList = false;
            buffer.OnAcquired();

            long outstanding = Interlocked.Increment(ref _allocatedBuffersOutstanding);
            long max = Interlocked.Read(ref _maxAllocatedBuffersOutstanding);
            if (outstanding > max)
            {
                Interlocked.CompareExchange(ref _maxAllocatedBuffersOutstanding, outstanding, max);
            }

            return buffer;
        }

        public void Release(IBuffer<T> item)
        {
            var buffer = (AdHocBufferFromAllocator<T>)item;
            if (buffer.InLookasideList)
            {
                throw new InvalidOperationException();
            }

            buffer.InLookasideList = true;
            Interlocked.Decrement(ref _allocatedBuffersOutstanding);
            _bufferList.Release(buffer);
        }

        public void ClearAndThrowIfLeaks()
        {
            _bufferList.ClearAndThrowIfLeaks();
        }

        public void Clear()
        {
            _bufferList.Clear();
        }

        public void Dispose()
        {
            _bufferList.Dispose();
        }

        private IBuffer<T> CreateBuffer()
        {
            return new AdHocBufferFromAllocator<T>(_bufferSize, this) { InLookasideList = true };
        }
    }
}
