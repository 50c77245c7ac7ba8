/*
 * Managed wrapper around a native sparse write buffer. The caller configures it with a block size,
 * chunk size in blocks, chunk and unpersisted-byte limits, and read, write and flush callbacks
 * that the native side invokes. The constructor turns the three delegates into function pointers
 * and keeps the delegates in fields, so they stay reachable while native code may call them.
 * Write, Read and Flush forward to the native handle and raise SparseWriteBufferException on a
 * nonzero result. Dispose destroys the native buffer first and only then drops the delegate
 * references.
 */
using System;
using System.Runtime.InteropServices;
using Replay.Common.O3E.Phantom.Contracts;
using Replay.Logging;

namespace Replay.Common.O3E.Phantom.Implementation.Internal
{
    public class SparseWriteBuffer : ISparseWriteBuffer, IDisposable
    {
        private static readonly ILogger _logger = LoggerFactory.Instance.GetCurrentClassLogger();
        private readonly IntPtr _nativeImplementation;
        /// <summary>
        /// A function pointer from GetFunctionPointerForDelegate does not keep its delegate alive,
        /// so these fields must hold the delegates as long as the native buffer exists.
        /// </summary>
        private ReadCallback _readCallback;
        private WriteCallback _writeCallback;
        private FlushCallback _flushCallback;
        private bool _disposed;

        public SparseWriteBuffer(uint blockSize, uint chunkSizeInBlocks, uint maxChunks, uint maxUnpersistedBytes, ReadCallback readCallback, WriteCallback writeCallback, FlushCallback flushCallback)
        {
            _readCallback = readCallback;
            _writeCallback = writeCallback;
            _flushCallback = flushCallback;
            var readCallbackPtr = Marshal.GetFunctionPointerForDelegate(_readCallback);
            var writeCallbackPtr = Marshal.GetFunctionPointerForDelegate(_writeCallback);
            var flushCallbackPtr = Marshal.GetFunctionPointerForDelegate(_flushCallback);
            // If creation fails, the exception leaves the handle unset and the object is never
            // usable.
            var errorCode = NativeMethods.O3EAPI_CreateSparseWriteBuffer(blockSize, chunkSizeInBlocks, maxChunks, maxUnpersistedBytes, readCallbackPtr, writeCallbackPtr, flushCallbackPtr, out _nativeImplementation);
            ThrowIfError(nameof(NativeMethods.O3EAPI_CreateSparseWriteBuffer), errorCode);
        }

        ~SparseWriteBuffer()
        {
            Dispose(false);
        }

        /// <summary>
        /// The caller's memory at buffer must hold length bytes for the duration of the native
        /// call.
        /// </summary>
        public void Write(ulong offset, uint length, IntPtr buffer)
        {
            var errorCode = NativeMethods.O3EAPI_WriteBufferWrite(offset, length, buffer, _nativeImplementation);
            ThrowIfError(nameof(NativeMethods.O3EAPI_WriteBufferWrite), errorCode);
        }

        public void Read(ulong offset, uint length, IntPtr buffer)
        {
            var errorCode = NativeMethods.O3EAPI_WriteBufferRead(offset, length, buffer, _nativeImplementation);
            ThrowIfError(nameof(NativeMethods.O3EAPI_WriteBufferRead), errorCode);
        }

        public void Flush()
        {
            var errorCode = NativeMethods.O3EAPI_WriteBufferFlush(_nativeImplementation);
            ThrowIfError(nameof(NativeMethods.O3EAPI_WriteBufferFlush), errorCode);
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
                if (!_disposed)
                {
                    // The native buffer is destroyed before the delegates are released, so no
                    // callback can reach a collected delegate. A nonzero result is only logged at
                    // debug level.
                    var errorCode = NativeMethods.O3EAPI_DestroySparseWriteBuffer(_nativeImplementation);
                    _logger.Debug("O3EAPI_DestroySparseWriteBuffer finished with '{0}' error", errorCode);
                    _readCallback = null;
                    _writeCallback = null;
                    _flushCallback = null;
                    _disposed = true;
                }
            }
            else
            {
                // The finalizer path only warns and never destroys the native buffer.
                _logger.Warn("Sparse write buffer has not been properly disposed");
            }
        }

        private static void ThrowIfError(string functionName, int errorCode)
        {
            if (errorCode != 0)
            {
                throw new SparseWriteBufferException(functionName, errorCode);
            }
        }
    }
}
