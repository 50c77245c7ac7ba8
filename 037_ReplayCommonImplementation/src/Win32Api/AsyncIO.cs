/*
 * Starts native asynchronous reads and writes on a file descriptor through LibAio and exposes each
 * one as a Task that a native completion callback finishes. The constructor turns one static
 * callback into a function pointer and keeps the delegate rooted with a GCHandle until Dispose.
 * This keeps the pointer handed to native code valid. Each start builds an AioContext inside an
 * AioOperationState and passes a GCHandle to that state as the native user context. The context
 * holds the descriptor, the task source, the locked buffer and the native control block. The
 * callback recovers the state from that handle, completes or faults the task, and disposes the
 * state, which unlocks the buffer, frees the control block and frees the handle.
 */
using System;
using System.Runtime.InteropServices;
using System.Threading.Tasks;
using Mono.Unix.Native;
using Replay.Common.Containers.Contracts.Buffers;
using Replay.Common.Contracts.Storage.Win32Api;
using Replay.Logging;

namespace Replay.Common.Implementation.Win32Api
{
    public class AsyncIO : IDisposable
    {
        /// <summary>
        /// Held in a field so the delegate behind _callbackAddress is not collected while native
        /// code may still call it.
        /// </summary>
        private readonly LibAio.AioCompleteCallback _callbackDelegate;
        private readonly GCHandle _callbackDelegateHandle;
        private readonly IntPtr _callbackAddress;

        public AsyncIO()
        {
            _callbackDelegate = AioCompleteCallback;
            // This normal handle keeps the delegate rooted until Dispose is called.
            _callbackDelegateHandle = GCHandle.Alloc(_callbackDelegate);
            _callbackAddress = Marshal.GetFunctionPointerForDelegate(_callbackDelegate);
        }

        public void Dispose()
        {
            if (_callbackDelegateHandle.IsAllocated)
            {
                _callbackDelegateHandle.Free();
            }
        }

        /// <summary>
        /// Writes length bytes from buffer, starting offsetInBuffer bytes into it, at file position
        /// offset. The returned task completes when the callback reports success, or faults with
        /// the errno text. A failed start throws here instead of returning a faulted task.
        /// </summary>
        public unsafe Task StartWrite(int fd, IBuffer<byte> buffer, uint offsetInBuffer, ulong offset, uint length)
        {
            int result = 0;
            NativeIOOp ioParams = new NativeIOOp
            {
                Buffer = buffer,
                Offset = offset,
                Length = length
            };
            AioContext ctx = new AioContext
            {
                FileDescriptor = fd,
                TaskCompletionSource = new TaskCompletionSource<object>(),
                NativeIo = ioParams
            };
            AioOperationState aioState = new AioOperationState
            {
                Context = ctx
            };
            // Native code holds only the IntPtr of this handle, so the handle is what keeps the
            // state alive until the callback or the failure path frees it.
            aioState.Context.Handle = GCHandle.Alloc(aioState, GCHandleType.Normal);
            // The buffer stays locked from here until the context is disposed; an offsetInBuffer
            // of 512, for example, passes the base pointer plus 512.
            byte* toWritePtr = (byte*)IntPtr.Add(ioParams.LockPtr(), (int)offsetInBuffer);
            result = LibAio.StartWrite(fd, toWritePtr, offset, length, _callbackAddress
                , GCHandle.ToIntPtr(aioState.Context.Handle),
                out ctx.Aio);
            // On a failed start, the lock, the native control block and the GCHandle are released
            // before the exception is thrown; the state's Dispose releases each of them once.
            if (0 != result)
            {
                aioState.Dispose();
                ctx.NativeIo = null;
                ctx.Dispose();
                throw new InvalidOperationException(String.Format(Win32ApiLocalization.Culture,
                    "Failed to start async write at offset '{0}' length '{1}' with error '{2}'", offset, length, Stdlib.strerror((Errno)result)));
            }
            return ctx.TaskCompletionSource.Task;
        }

        /// <summary>
        /// Mirrors StartWrite, reading length bytes at file position offset into the buffer,
        /// starting offsetInBuffer bytes in.
        /// </summary>
        public unsafe Task StartRead(int fd, IBuffer<byte> buffer, uint offsetInBuffer, ulong offset, uint length)
        {
            int result = 0;
            NativeIOOp ioParams = new NativeIOOp
            {
                Buffer = buffer,
                Offset = offset,
                Length = length
            };

            AioContext ctx = new AioContext
            {
                FileDescriptor = fd,
                TaskCompletionSource = new TaskCompletionSource<object>(),
                NativeIo = ioParams
            };
            AioOperationState aioState = new AioOperationState
            {
                Context = ctx
            };
            aioState.Context.Handle = GCHandle.Alloc(aioState, GCHandleType.Normal);
            byte* bufferPtr = (byte*)IntPtr.Add(ioParams.LockPtr(), (int)offsetInBuffer);
            result = LibAio.StartRead(fd, bufferPtr, offset, length, _callbackAddress, GCHandle.ToIntPtr(aioState.Context.Handle),
                out ctx.Aio);
            if (0 != result)
            {
                aioState.Dispose();
                ctx.NativeIo = null;
                ctx.Dispose();
                throw new InvalidOperationException(String.Format(Win32ApiLocalization.Culture,
                    "Failed to start async read at offset '{0}' length '{1}' with error '{2}'", offset, length, Stdlib.strerror((Errno)result)));
            }
            return ctx.TaskCompletionSource.Task;
        }

        private class AioContext : IDisposable
        {
            public int FileDescriptor { get; set; }
            /// <summary>
            /// Native control block returned by the start call; zero before it is set, and reset to
            /// zero once freed.
            /// </summary>
            public IntPtr Aio;
            public TaskCompletionSource<object> TaskCompletionSource { get; set; }
            public GCHandle Handle;
            public NativeIOOp NativeIo { get; set; }

            /// <summary>
            /// Releases in order: unlock the buffer, free the native control block, then free the
            /// GCHandle that roots the state.
            /// </summary>
            public void Dispose()
            {
                if (null != NativeIo)
                {
                    NativeIo.UnlockPtr();
                    NativeIo = null;
                }
                if (IntPtr.Zero != Aio)
                {
                    LibAio.Free(Aio);
                    Aio = IntPtr.Zero;
                }
                if (Handle.IsAllocated)
                {
                    Handle.Free();
                }
            }
        }

        private class AioOperationState : IDisposable
        {
            public AioContext Context;

            public void Dispose()
            {
                if (null != Context)
                {
                    Context.Dispose();
                    Context = null;
                }
            }
        }

        /// <summary>
        /// Static, so it needs no AsyncIO instance; all per-operation data comes from the GCHandle
        /// passed back as userContext.
        /// </summary>
        private static void AioCompleteCallback(IntPtr userContext)
        {
            GCHandle handle = GCHandle.FromIntPtr(userContext);
            AioOperationState aioState = (AioOperationState)handle.Target;
            // A nonzero value is read as the errno of the finished operation; zero means success.
            int result = LibAio.GetError(aioState.Context.Aio);
            if (0 != result)
            {
                InvalidOperationException error = new InvalidOperationException(String.Format(Win32ApiLocalization.Culture,
                    "Failed to complete async operation at offset '{0}' length '{1}' with error '{2}'",
                    aioState.Context.NativeIo.Offset, aioState.Context.NativeIo.Length,
                    Stdlib.strerror((Errno)result)));
                // On both paths the task is finished before the state is disposed, so the GCHandle
                // is freed only after the result is published.
                aioState.Context.TaskCompletionSource.SetException(error);
                aioState.Dispose();
                return;
            }
            aioState.Context.TaskCompletionSource.SetResult(null);
            aioState.Dispose();
        }
    }
}
