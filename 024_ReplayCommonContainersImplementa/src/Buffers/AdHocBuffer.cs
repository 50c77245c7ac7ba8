namespace Replay.Common.Containers.Implementation.Buffers
{
    using System;

    using Replay.Common.Containers.Contracts.Buffers;

    /// <summary>
    /// A buffer over a whole managed array, made for one use rather than taken from an allocator.
    /// </summary>
    /// <typeparam name="T">The element type.</typeparam>
    public class AdHocBuffer<T> : IBuffer<T>
        where T : struct
    {
        private readonly T[] _block;

        public AdHocBuffer(T[] block)
        {
            if (block == null)
            {
                throw new ArgumentNullException("block");
            }

            _block = block;
            Active = true;
        }

        public T[] Block
        {
            get { return _block; }
        }

        public uint StartingOffset
        {
            get { return 0; }
        }

        public uint Length
        {
            get { return (uint)_block.Length; }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the buffer is in use.
        /// </summary>
        protected bool Active { get; set; }

        public void Dispose()
        {
            Dispose(true);
        }

        protected virtual void Dispose(bool disposing)
        {
            Active = false;
        }
    }
}
