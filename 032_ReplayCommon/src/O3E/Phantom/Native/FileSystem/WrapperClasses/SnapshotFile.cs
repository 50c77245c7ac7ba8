/*
 * Specializes the File wrapper for snapshot files. Each override calls the matching native
 * snapshot function with `GetNativeHandle()` inside the base class's `WithDisposedGuard` and
 * checks the returned code with `O3EMain.VerifyCallResult`. The byte-array Read and Write
 * overloads pin the array and delegate to the IntPtr overloads. It adds SCID and linkage accessors
 * and a flush that takes an optional native callback. `CloseAndReportDedupeStats` always throws,
 * and `CloseInternal` closes the handle returned by `ResetNativeHandle`.
 */
using System;
using System.Runtime.InteropServices;
using Replay.Common.O3E.Phantom.Contracts;
using Replay.Common.O3E.Phantom.Contracts.Internal;
using Replay.Common.O3E.Phantom.Contracts.O3EFileSystem;
using Replay.Common.O3E.Phantom.Contracts.O3EFileSystem.Data;
using Replay.Common.O3E.Phantom.Native.FileSystem.Watchdog;

namespace Replay.Common.O3E.Phantom.Native.FileSystem.WrapperClasses
{
    public class SnapshotFile 
        : File, ISnapshotFile
    {
        /// <summary>
        /// Both the native handle and the parent for instance counting are handed to the base File
        /// unchanged.
        /// </summary>
        public SnapshotFile(IntPtr nativeFile, IInstanceCountable parent) 
            : base(nativeFile, parent)
        {
        }

        /// <inheritdoc />
        public override ulong Size
        {
            get
            {
                return WithDisposedGuard(() =>
                {
                    ulong size;
                    // The size is read from the native snapshot file on every access and is never
                    // cached.
                    O3EMain.VerifyCallResult(NativeMethods.SnapshotFileSize(out size, GetNativeHandle()), "SnapshotFile.Size");
                    return size;
                });
            }
        }

        /// <inheritdoc />
        public UInt64 Scid
        {
            get
            {
                return WithDisposedGuard(() =>
                {
                    UInt64 localScid;
                    O3EMain.VerifyCallResult(NativeMethods.SnapshotFileGetScid(out localScid, GetNativeHandle()), "SnapshotFile.Scid");
                    return localScid;
                });
            }
        }

        /// <inheritdoc />
        public void SetLinkage(UInt64 parentScid, UInt64 childScid, UInt64 baseScid)
        {
            // Uses the base guard's overload for calls that return nothing.
            WithDisposedGuard(() => O3EMain.VerifyCallResult(NativeMethods.SnapshotFileSetLinkage(parentScid, childScid, baseScid, GetNativeHandle()), "SnapshotFile.SetLinkage"));
        }

        /// <inheritdoc />
        public O3ELinkageInfo GetLinkage()
        {
            // The locals are initialized because the lambda assigns them through out arguments,
            // and the compiler cannot see that assignment when they are read afterwards.
            UInt64 parentLocalScid = 0;
            UInt64 childLocalScid = 0;
            UInt64 baseLocalScid = 0;
            UInt64 writableLocalScid = 0;
            WithDisposedGuard(() => O3EMain.VerifyCallResult(NativeMethods.SnapshotFileGetLinkage(out parentLocalScid, out childLocalScid, out baseLocalScid, out writableLocalScid, GetNativeHandle()), "SnapshotFile.GetLinkage"));
            // The native out arguments come in the order parent, child, base, writable, and are
            // mapped to the properties by name here.
            return new O3ELinkageInfo { ParentScid = parentLocalScid, BaseScid = baseLocalScid, ChildScid = childLocalScid, WritableScid = writableLocalScid };
        }

        /// <inheritdoc />
        public override UInt64 Read(UInt64 offset, UInt64 length, byte[] buffer, ReadPriority priority = ReadPriority.Custom, ReadAheadConf readAhead = ReadAheadConf.None)
        {
            return WithDisposedGuard(() =>
            {
                // Pinning stops the garbage collector from moving the array while native code
                // accesses its address, and the finally block unpins it even when the native call
                // throws.
                var pinnedBuffer = GCHandle.Alloc(buffer, GCHandleType.Pinned);
                var bufferAddress = pinnedBuffer.AddrOfPinnedObject();
                try
                {
                    // Calls the IntPtr overload, which enters the guard again on the same thread.
                    return Read(offset, length, bufferAddress, priority, readAhead);
                }
                finally
                {
                    pinnedBuffer.Free();
                }
            });
        }

        /// <inheritdoc />
        public override UInt64 Read(UInt64 offset, UInt64 length, IntPtr buffer, ReadPriority priority = ReadPriority.Custom, ReadAheadConf readAhead = ReadAheadConf.None)
        {
            return WithDisposedGuard(() =>
            {
                UInt64 numBytesRead;
                // Priority and read-ahead settings cross the native boundary as Int32 values of
                // their enums.
                O3EMain.VerifyCallResult(NativeMethods.SnapshotFileReadWithPriority(offset, length, buffer, out numBytesRead, (Int32)priority, (Int32)readAhead, GetNativeHandle()), "SnapshotFile.Read");
                return numBytesRead;
            });
        }

        /// <inheritdoc />
        public override ulong Write(ulong offset, ulong length, byte[] buffer)
        {
            return WithDisposedGuard(() =>
            {
                // Pinned for the same reason as in Read and released in finally.
                var pinnedBuffer = GCHandle.Alloc(buffer, GCHandleType.Pinned);
                var bufferAddress = pinnedBuffer.AddrOfPinnedObject();
                try
                {
                     return Write(offset, length, bufferAddress);
                }
                finally
                {
                    pinnedBuffer.Free();
                }
            });
        }

        /// <inheritdoc />
        public override ulong Write(ulong offset, ulong length, IntPtr buffer)
        {
            return WithDisposedGuard(() =>
            {
                UInt64 numBytesWritten;
                // Returns the byte count the native side reports as written.
                O3EMain.VerifyCallResult(NativeMethods.SnapshotFileWrite(offset, length, buffer, out numBytesWritten, GetNativeHandle()), "SnapshotFile.Write");
                return numBytesWritten;
            });
        }

        /// <inheritdoc />
        public override void Flush()
        {
            WithDisposedGuard(() =>
            {
                // The plain flush passes no callback and a zero argument.
                O3EMain.VerifyCallResult(NativeMethods.SnapshotFileFlush(GetNativeHandle(), null, IntPtr.Zero), "SnapshotFile.Flush");
            });
        }

        /// <inheritdoc />
        public void Flush(StorageLayerApiTypes.RofsStorageFlushCallback callback, IntPtr callbackArg)
        {
            WithDisposedGuard(() =>
            {
                // `callbackArg` is passed through untouched for the native side to hand back to
                // `callback`.
                O3EMain.VerifyCallResult(NativeMethods.SnapshotFileFlush(GetNativeHandle(), callback, callbackArg), "SnapshotFile.Flush");
            });
        }

        /// <inheritdoc />
        public override DedupeStats CloseAndReportDedupeStats()
        {
            // Always throws, whatever the state of the file.
            throw new NotSupportedException("This action is not supported by snapshot files");
        }

        /// <inheritdoc />
        protected override void CloseInternal()
        {
            // The close is skipped when the handle returned here is IntPtr.Zero, so a repeated
            // close is harmless.
            var nativeFile = ResetNativeHandle();
            if (nativeFile != IntPtr.Zero)
            {
                NativeMethods.SnapshotFileClose(nativeFile);
            }
        }

        /// <summary>
        /// Adds nothing to the base disposal.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);
        }
    }
}
