/*
 * Wraps a native record processing pipeline handle. The constructor creates the handle through
 * NativeMethods from the compression, encryption and threading options, and throws if the native
 * call returns a nonzero code. The write, read and integrity-check calls pass caller-owned buffer
 * pointers and the handle to native code. Each runs under a shared read lock taken in SafeDo,
 * which rejects the call once the handle is zero. Dispose takes the write lock, so it waits for
 * running calls, then destroys the native pipeline and disposes the lock. Integrity failures come
 * back as a packed array of RecordCheckResult structs, which is unpacked into an exception.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Runtime.InteropServices;
using System.Threading;
using Replay.Common.Containers.Implementation.Buffers;
using Replay.Common.Containers.Implementation.Utilities;
using Replay.Common.O3E.Phantom.Contracts;
using Replay.Common.O3E.Phantom.Contracts.DvmCompatibility;
using Replay.Common.O3E.Phantom.Implementation.Internal;
using NativeMethods = Replay.Common.O3E.Phantom.Implementation.Internal.NativeMethods;
using Replay.Logging;

namespace Replay.Common.O3E.Phantom.Implementation
{
    public class O3ERecordProcessingPipeline : IO3ERecordProcessingPipeline
    {
        private static readonly ILogger _logger = LoggerFactory.Instance.GetCurrentClassLogger();

        /// <summary>
        /// Readers are the native calls made through SafeDo and the only writer is Dispose, so
        /// destroying the handle cannot overlap a running native call. NoRecursion means a thread
        /// already holding the lock cannot enter it again.
        /// </summary>
        private readonly ReaderWriterLockSlim _lockSlim;
        private bool _disposed;
        /// <summary>
        /// Native pipeline handle. IntPtr.Zero marks the object as disposed, and SafeDo checks for
        /// it under the read lock.
        /// </summary>
        private IntPtr _nativeImplementation;

        public O3ERecordProcessingPipeline(O3ERecordProcessingPipelineParameters parameters)
        {
            var errorCode = 0;
            _lockSlim = new ReaderWriterLockSlim(LockRecursionPolicy.NoRecursion);
            // The key is passed only when encryption is requested and a key is present. If Encrypt
            // is true but EncryptionKey is null, the native side still gets a zero pointer.
            if (parameters.Encrypt && parameters.EncryptionKey != null)
            {
                // Pinned so the managed key array cannot move while native code holds its address.
                // The pin lasts only for the create call and is released in the finally block,
                // even if the call throws.
                var encryptionKeyHandle = GCHandle.Alloc(parameters.EncryptionKey, GCHandleType.Pinned);
                try
                {
                    errorCode = NativeMethods.O3EAPI_CreateRecordProcessingPipeline(parameters.Compress,
                        parameters.Encrypt,
                        encryptionKeyHandle.AddrOfPinnedObject(), parameters.UseOldSchoolOpenMp,
                        parameters.WorkWithDvmInsteadOfO3E, parameters.SequentialReadWrite, parameters.MaxThreads,
                        out _nativeImplementation);
                }
                finally
                {
                    encryptionKeyHandle.Free();
                }
            }
            else
            {
                errorCode = NativeMethods.O3EAPI_CreateRecordProcessingPipeline(parameters.Compress,
                    parameters.Encrypt,
                    IntPtr.Zero, parameters.UseOldSchoolOpenMp, parameters.WorkWithDvmInsteadOfO3E,
                    parameters.SequentialReadWrite, parameters.MaxThreads, out _nativeImplementation);
            }

            if (errorCode != 0)
            {
                throw new InvalidOperationException(
                    string.Format(CultureInfo.InvariantCulture, O3EImplementationLocalization.FailedToCreateNativePipeline,
                        errorCode));
            }
        }

        /// <summary>
        /// Finalizer path: releases the native pipeline when Dispose was never called.
        /// </summary>
        ~O3ERecordProcessingPipeline()
        {
            Dispose(false);
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// The three buffers belong to the caller and reach native code as raw pointers, so they
        /// must stay fixed in memory for the whole call. recordsCount tells the native side how
        /// many records to process.
        /// </summary>
        public void ProcessRecordsForWrite(IntPtr recordsBuffer, IntPtr processedRecordsBuffer, IntPtr recordsMetadataBuffer, uint recordsCount)
        {
            SafeDo(() =>
            {
                var errorCode = NativeMethods.O3EAPI_ProcessRecordsForWrite(recordsBuffer, processedRecordsBuffer, recordsMetadataBuffer, recordsCount, _nativeImplementation);
                if (errorCode != 0)
                {
                    throw new InvalidOperationException(
                        string.Format(CultureInfo.InvariantCulture, O3EImplementationLocalization.FailedRecordsWrite, errorCode));
                }
            });
        }

        /// <summary>
        /// Mirrors the write path with the native read routine and its own error message.
        /// </summary>
        public void ProcessRecordsForRead(IntPtr recordsBuffer, IntPtr processedRecordsBuffer, IntPtr recordsMetadataBuffer, uint recordsCount)
        {
            SafeDo(() =>
            {
                var errorCode = NativeMethods.O3EAPI_ProcessRecordsForRead(recordsBuffer, processedRecordsBuffer, recordsMetadataBuffer, recordsCount, _nativeImplementation);
                if (errorCode != 0)
                {
                    throw new InvalidOperationException(
                        string.Format(CultureInfo.InvariantCulture, O3EImplementationLocalization.FailedRecordsRead, errorCode));
                }
            });
        }

        public void CheckRecordIntegrity(IntPtr recordsBuffer, IntPtr recordsMetadataBuffer, uint recordsCount, uint maxCheckResultCount)
        {
            var checkErrorsCount = 0;
            // Room for up to maxCheckResultCount results at the marshaled struct size. For
            // example, a struct that marshals to 16 bytes with a maximum of 10 results gives 160
            // bytes.
            var checkResult = new byte[Marshal.SizeOf(typeof(RecordCheckResult)) * maxCheckResultCount];
            // Pinned so native code writes straight into this array. The pin ends when the using
            // block exits, after the results are decoded.
            using (var checkResultPin = checkResult.Pin())
            {
                var errorCode = 0;

                // Only the native call runs under the read lock. The error checks below run after
                // the lock is released.
                SafeDo(() =>
                {
                    errorCode = NativeMethods.O3EAPI_CheckRecordIntegrity(recordsBuffer, recordsMetadataBuffer, recordsCount, checkResultPin.Ptr, maxCheckResultCount, out checkErrorsCount, _nativeImplementation);
                });

                if (errorCode != 0)
                {
                    throw new InvalidOperationException(
                        string.Format(CultureInfo.InvariantCulture, O3EImplementationLocalization.FailedRecordsCheck, errorCode));
                }

                // A zero error code can still report failed records. These are raised as
                // O3EIntegrityCheckException, which carries the decoded results.
                if(checkErrorsCount != 0)
                {
                    var checkResults = new List<RecordCheckResult>();
                    // WithCheckResult also stops at the end of the array, so at most
                    // maxCheckResultCount results are collected even if checkErrorsCount is
                    // larger.
                    WithCheckResult(checkResult, checkErrorsCount, checkResults.Add);

                    throw new O3EIntegrityCheckException(string.Format(CultureInfo.InvariantCulture, O3EImplementationLocalization.IntegrityErrors, checkErrorsCount), checkResults);
                }
            }
        }

        protected virtual void Dispose(bool disposing)
        {
            // _disposed makes a second call, from Dispose or the finalizer, do nothing.
            if (!_disposed)
            {
                // Zeroing the handle here makes SafeDo calls that arrive later throw
                // ObjectDisposedException. The old value is what gets destroyed below.
                var previous = Interlocked.CompareExchange(ref _nativeImplementation, IntPtr.Zero, _nativeImplementation);
                if (previous != IntPtr.Zero)
                {
                    // Blocks until every SafeDo call in progress releases its read lock, so the
                    // native pipeline is never destroyed under a running call.
                    _lockSlim.EnterWriteLock();
                    try
                    {
                        var errorCode = NativeMethods.O3EAPI_DestroyRecordProcessingPipeline(previous);
                        if (errorCode != 0)
                        {
                            // A destruction failure is only logged, because this code also runs on
                            // the finalizer thread, where throwing is not an option.
                            _logger.Error("Failed to destroy native record processing pipeline. Error: '{0}'", errorCode);
                        }
                    }
                    finally
                    {
                        _lockSlim.ExitWriteLock();
                    }
                }
                else
                {
                    _logger.Warn("{0} was already disposed!", nameof(O3ERecordProcessingPipeline));
                }

                try
                {
                    _lockSlim.Dispose();
                }
                catch (SynchronizationLockException)
                {
                    // Threads still waiting on the lock keep it alive; it is left to the garbage
                    // collector, and those calls then see the zero handle and fail as disposed.
                }
                _disposed = true;
            }
        }

        /// <summary>
        /// Runs action while holding the read lock, after checking that the handle is nonzero.
        /// Several such calls may run at once, but none while Dispose holds the write lock.
        /// VolatileRead makes the zero written by Dispose on another thread visible here.
        /// </summary>
        private void SafeDo(Action action)
        {
            _lockSlim.EnterReadLock();
            try
            {
                if (Thread.VolatileRead(ref _nativeImplementation) == IntPtr.Zero)
                {
                    throw new ObjectDisposedException(
                        string.Format(CultureInfo.InvariantCulture, O3EImplementationLocalization.ObjectDisposed, nameof(O3ERecordProcessingPipeline)));
                }

                action();
            }
            finally
            {
                _lockSlim.ExitReadLock();
            }
        }

        /// <summary>
        /// Steps through the byte array by the marshaled struct size and passes each of the first
        /// errorsCount entries to callAction. For example, a struct size of 16 and errorsCount 2
        /// reads offsets 0 and 16, and the loop also stops at the array end.
        /// </summary>
        private static void WithCheckResult(byte[] checkResultBytes, int errorsCount, Action<RecordCheckResult> callAction)
        {
            var recordCheckResultMarshaler = new StructMarshaler<RecordCheckResult>();
            //check only errorsCount entries
            for (int offset = 0, i = 0; offset < checkResultBytes.Length && i < errorsCount; i++)
            {
                var recordCheckResult = recordCheckResultMarshaler.ToStruct(checkResultBytes, offset);
                callAction(recordCheckResult);
                offset += recordCheckResultMarshaler.Size;
            }
        }
    }
}
