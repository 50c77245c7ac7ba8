namespace Replay.Common.Containers.Implementation.Buffers
{
    using System;

    using Replay.Common.Containers.Contracts.Buffers;
    using Replay.Common.Containers.Implementation.Resources;

    /// <summary>
    /// Encapsulates a buffer of unmanaged typed elements,
    /// </summary>
    /// <typeparam name="T">The parameter type.</typeparam>
    internal sealed class Buffer<T> : IBuffer<T>
        where T : struct
    {
        /// <summary>
        /// The block to which this buffer belongs.
        /// </summary>
        private readonly T[] _block;

        /// <summary>
        /// The length in elements of this buffer.
        /// </summary>
        private readonly uint _length;

        /// <summary>
        /// The offset, in elements, at which this buffer starts within the block.
        /// </summary>
        private readonly uint _startingOffset;

        /// <summary>
        /// The allocator that created this buffer.
        /// </summary>
        private readonly BufferAllocator<T> _parentAllocator;

        /// <summary>
        /// Initializes a new instance of the <see cref="Buffer&lt;T&gt;"/> class.
        /// </summary>
        /// <param name="parentAllocator">The allocator which the buffer belongs to.</param>
        /// <param name="block">
        /// The block to which the buffer belongs.
        /// </param>
        /// <param name="startingOffset">
        /// The starting offset.
        /// </param>
        /// <param name="length">
        /// The length.
        /// </param>
        public Buffer(BufferAllocator<T> parentAllocator, T[] block, uint startingOffset, uint length)
        {
            // A Buffer<T> is a window of length elements starting at startingOffset inside a block
            // shared with the other buffers of its bucket. It starts inactive, and only the
            // allocator sets Active.
            _parentAllocator = parentAllocator;
            _block = block;
            _startingOffset = startingOffset;
            _length = length;
        }

        /// <summary>
        /// Gets the block to which this buffer belongs.
        /// </summary>
        public T[] Block
        {
            get
            {
                // Every getter checks Active, so a reference kept after release throws instead of
                // reaching a slice that may already belong to another caller.
                ThrowIfInactive();
                return _block;
            }
        }

        /// <summary>
        /// Gets the starting offset.
        /// </summary>
        public uint StartingOffset
        {
            get
            {
                ThrowIfInactive();
                return _startingOffset;
            }
        }

        /// <summary>
        /// Gets the length in elements of this buffer.
        /// </summary>
        public uint Length
        {
            get
            {
                ThrowIfInactive();
                return _length;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the buffer is active.
        /// </summary>
        internal bool Active { get; set; }

        /// <summary>
        /// Dispose.
        /// </summary>
        public void Dispose()
        {
            // Disposing twice throws, because the allocator's Release rejects a buffer that is not
            // active.
            _parentAllocator.ReleaseBuffer(this);
        }

        /// <summary>
        /// Throws an exception if this buffer is inactive.
        /// </summary>
        /// <exception cref="InvalidOperationException">(<see cref="ContainersImplementationLocalization.ThisBufferIsInactive"/>).</exception>
        private void ThrowIfInactive()
        {
            if (!Active)
            {
                throw new InvalidOperationException(ContainersImplementationLocalization.ThisBufferIsInactive);
            }
        }
    }
}
