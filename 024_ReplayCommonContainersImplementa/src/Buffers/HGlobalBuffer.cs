/*
 * Provides untyped buffers over unmanaged memory. UnsafeBuffer only wraps a pointer and size it
 * does not own, so its Dispose does nothing. HGlobalBuffer allocates size bytes with AllocHGlobal
 * and reports them to the GC as memory pressure. It frees them from Dispose or its finalizer and
 * removes the pressure again.
 */
using System;
using System.Runtime.ConstrainedExecution;
using System.Runtime.InteropServices;
using System.Threading;
using Replay.Common.Containers.Implementation.Resources;

// ReSharper disable once CheckNamespace
namespace Replay.Common.Containers.Implementation.Buffers
{
    internal sealed class UnsafeBuffer : Contracts.Buffers.IBuffer
    {
        public UnsafeBuffer(IntPtr ptr, int size)
        {
            Ptr = ptr;
            Size = size;
        }

        public IntPtr Ptr { get; private set; }
        public int Size { get; private set; }

        public void Dispose()
        {}
    }

    public sealed class HGlobalBuffer : CriticalFinalizerObject, Contracts.Buffers.IBuffer
    {
        private readonly int _size;
        private IntPtr _ptr;

        public HGlobalBuffer(int size)
        {
            // Zero, negative and int.MaxValue sizes throw before any memory is allocated.
            if (size == int.MaxValue || size <= 0)
            {
                throw new ArgumentOutOfRangeException(nameof(size), ContainersImplementationLocalization.BufferSizeMustBeGreaterZero);
            }

            _size = size;
            _ptr = Marshal.AllocHGlobal(size);
            GC.AddMemoryPressure(size);
        }

        ~HGlobalBuffer()
        {
            FreeHGlobal();
        }

        public IntPtr Ptr
        {
            get
            {
                if (_ptr == IntPtr.Zero)
                {
                    throw new ObjectDisposedException(GetType().Name);
                }

                return _ptr;
            }
        }

        public int Size
        {
            get { return _size; }
        }

        public void Dispose()
        {
            FreeHGlobal();
            GC.SuppressFinalize(this);
        }

        private void FreeHGlobal()
        {
            // Swapping the pointer to zero atomically lets only one caller, Dispose or the
            // finalizer, free the block; later calls return early, and Ptr then throws.
            var oldPtr = Interlocked.Exchange(ref _ptr, IntPtr.Zero);
            if (oldPtr == IntPtr.Zero)
            {
                return;
            }

            Marshal.FreeHGlobal(oldPtr);

            if (_size > 0 && _size < int.MaxValue)
            {
                GC.RemoveMemoryPressure(_size);
            }
        }
    }
}
