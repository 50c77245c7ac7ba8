/*
 * Pins the managed array behind a typed buffer so its elements can be reached through a raw
 * pointer, and exposes it as an untyped buffer made of a pointer and a size. The constructor pins
 * the block with a GCHandle and takes the address of the element at the starting offset. Dispose
 * or the finalizer frees the handle and clears that pointer, after which Ptr, Size and Target
 * throw ObjectDisposedException. OwningBufferPin also disposes the wrapped buffer.
 */
using System;
using System.Runtime.ConstrainedExecution;
using System.Runtime.InteropServices;

// ReSharper disable once CheckNamespace

namespace Replay.Common.Containers.Implementation.Buffers
{
    internal class BufferPin<T> : CriticalFinalizerObject, Contracts.Buffers.IBuffer where T : struct
    {
        private readonly Contracts.Buffers.IBuffer<T> _buffer;
        private GCHandle _handle;
        private IntPtr _ptr;

        public BufferPin(Contracts.Buffers.IBuffer<T> buffer)
        {
            if (buffer == null)
            {
                throw new ArgumentNullException("buffer");
            }

            _buffer = buffer;
            
            // The array is pinned before its address is taken; otherwise the GC could move it and
            // leave the pointer stale.
            _handle = GCHandle.Alloc(buffer.Block, GCHandleType.Pinned);
            _ptr = Marshal.UnsafeAddrOfPinnedArrayElement(_buffer.Block, (int) buffer.StartingOffset);
        }

        ~BufferPin()
        {
            Dispose(false);
        }

        public IntPtr Ptr
        {
            get
            {
                if (_ptr == IntPtr.Zero)
                {
                    throw new System.ObjectDisposedException(GetType().Name);
                }

                return _ptr;
            }
        }

        public int Size
        {
            get { return Target.GetSize(); }
        }

        protected Contracts.Buffers.IBuffer<T> Target
        {
            get
            {
                if (!_handle.IsAllocated)
                    throw new ObjectDisposedException(GetType().Name);
                
                return _buffer;
            }
        }


        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing)
        {
            if (!_handle.IsAllocated)
            {
                return;
            }

            _handle.Free();
            _ptr = IntPtr.Zero;
        }
    }

    internal class OwningBufferPin<T> : BufferPin<T>  where T : struct 
    {
        private bool _targetDisposed;

        public OwningBufferPin(Contracts.Buffers.IBuffer<T> buffer)
            : base(buffer)
        {
        }

        protected override void Dispose(bool disposing)
        {
            // The wrapped buffer is disposed only on an explicit Dispose, and at most once; the
            // finalizer path only unpins.
            if (disposing && !_targetDisposed)
            {
                _targetDisposed = true;
                Target.Dispose();
            }

            base.Dispose(disposing);
        }
    }
}
