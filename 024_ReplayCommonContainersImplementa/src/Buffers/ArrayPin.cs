namespace Replay.Common.Containers.Implementation.Buffers
{
    using System;
    using System.Diagnostics.CodeAnalysis;
    using System.Runtime.ConstrainedExecution;
    using System.Runtime.InteropServices;

    using Replay.Common.Containers.Contracts.Buffers;

    /// <summary>
    /// Pins an array of elements in memory so that they cannot be moved by the garbage collector.
    /// </summary>
    /// <typeparam name="T">
    /// The type of pinned data elements
    /// </typeparam>
    internal class ArrayPin<T> : CriticalFinalizerObject, IBuffer
        where T : struct
    {
        /// <summary>
        /// The GC handle.
        /// </summary>
        private GCHandle _handle;

        /// <summary>
        /// The size of the buffer.
        /// </summary>
        private readonly int _size;

        /// <summary>
        /// Initializes a new instance of the <see cref="ArrayPin&lt;T&gt;"/> class.
        /// </summary>
        /// <param name="buffer">
        /// The buffer to pin.
        /// </param>
        public ArrayPin(Array buffer)
        {
            // The array stays at a fixed address until the handle is freed. Because the class
            // derives from CriticalFinalizerObject, its finalizer still frees the handle if
            // Dispose is never called.
            if (buffer == null)
            {
                throw new ArgumentNullException("buffer");
            }

            _handle = GCHandle.Alloc(buffer, GCHandleType.Pinned);

            // Marshal.SizeOf gives the marshaled size of T, which can differ from its managed
            // size. For example, 10 ints give a Size of 40.
            int entryLength = Marshal.SizeOf(typeof(T));

            // byte count = length in elements of T * size in bytes of T
            _size = buffer.Length * entryLength;
        }

        /// <summary>
        /// Finalizes an instance of the <see cref="ArrayPin{T}"/> class.
        /// </summary>
        ~ArrayPin()
        {
            Dispose(false);
        }

        /// <summary>
        /// Gets the pointer to the pinned buffer.
        /// </summary>
        public IntPtr Ptr
        {
            get
            {
                // After Dispose the handle is freed and the array may move, so no address is
                // handed out.
                if (!_handle.IsAllocated)
                {
                    throw new ObjectDisposedException(GetType().Name);
                }

                return _handle.AddrOfPinnedObject();
            }
        }

        /// <summary>
        /// Gets the count of bytes in the pinned array.
        /// </summary>
        public int Size
        {
            get
            {
                return _size;
            }
        }

        /// <summary>
        /// Dispose resources.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Dispose resources.
        /// </summary>
        /// <param name="disposing">
        /// A value indicating whether <see cref="IDisposable.Dispose()"/> was called.
        /// </param>
        [SuppressMessage(
            "Microsoft.Design",
            "CA1063:ImplementIDisposableCorrectly",
            Justification = "Method cotains only unmanaged resources which be freed without having to guard against multiple calls to dispose.")]
        protected virtual void Dispose(bool disposing)
        {
            // Repeated Dispose calls return here. GCHandle.Free on a handle that is no longer
            // allocated would throw InvalidOperationException.
            if (!_handle.IsAllocated)
            {
                return;
            }

            _handle.Free();
        }
    }
}
