/*
 * Wraps a native device handle so callers can run directory, file, snapshot and change-set
 * operations on it through IDevice. Most members run their native call inside WithDisposedGuard,
 * which holds the read side of _disposedGuard, checks _disposed, and hands the result code to
 * O3EMain.VerifyCallResult with a label naming the operation. Dispose takes the write side, so it
 * waits for every call in flight to finish before closing the handle, and calls made afterwards
 * throw ObjectDisposedException. Native handles returned by Open, the snapshot methods and
 * OpenChangeSet are wrapped in new objects that get this device as their parent.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Threading;
using Replay.Common.O3E.Phantom.Contracts;
using Replay.Common.O3E.Phantom.Contracts.O3EFileSystem;
using Replay.Common.O3E.Phantom.Contracts.O3EFileSystem.Data;
using Replay.Common.O3E.Phantom.Contracts.Internal;
using Replay.Common.O3E.Phantom.Native.FileSystem.Watchdog;

namespace Replay.Common.O3E.Phantom.Native.FileSystem
{
    namespace WrapperClasses
    {
        /// <summary>
        /// O3E device implementation
        /// </summary>
        public sealed class Device : InstanceCountableNode, IDevice
        {
            #region Members
            /// <summary>
            /// Native device handle held by device instance
            /// </summary>
            private IntPtr _nativeDevice;

            /// <summary>
            /// Lock voiding closing the device and operation in-flight
            /// </summary>
            private readonly ReaderWriterLockSlim _disposedGuard;

            /// <summary>
            /// Device is closed
            /// </summary>
            private bool _disposed;
            #endregion

            #region Construction
            /// <summary>
            /// Takes over the native device handle; from here on only Dispose releases it, through
            /// DeviceClose.
            /// </summary>
            public Device(IntPtr nativeDevice, IInstanceCountable parent)
                :base("Device", parent)
            {
                // SupportsRecursion lets a thread that already holds the read lock take it again
                // instead of getting a LockRecursionException.
                _disposedGuard = new ReaderWriterLockSlim(LockRecursionPolicy.SupportsRecursion);
                _nativeDevice = nativeDevice;
            }
            #endregion

            #region IDevice Interface
            /// <summary>
            /// Each read goes to native code and nothing is cached, so two reads can return
            /// different attributes.
            /// </summary>
            public DeviceAttributes Attributes
            {
                get
                {
                    return WithDisposedGuard(() =>
                    {
                        DeviceAttributes deviceAttributes;
                        O3EMain.VerifyCallResult(NativeMethods.DeviceGetAttributes(out deviceAttributes, _nativeDevice), "Device.Attributes");
                        return deviceAttributes;
                    });
                }
            }
            /// <summary>
            /// The text comes from the native device on every read, so it reflects whatever native
            /// call failed most recently there.
            /// </summary>
            public string LastError
            {
                get
                {
                    return WithDisposedGuard(() =>
                    {
                        string lastError;
                        O3EMain.VerifyCallResult(NativeMethods.DeviceGetLastError(out lastError, _nativeDevice), "Device.GetLastError");
                        return lastError;
                    });
                }
            }
            public string Name
            {
                get
                {
                    return WithDisposedGuard(() =>
                    {
                        string deviceName;
                        O3EMain.VerifyCallResult(NativeMethods.DeviceGetName(out deviceName, _nativeDevice), "Device.GetDeviceName");
                        return deviceName;
                    });
                }
            }
            /// <summary>
            /// Like Attributes, the statistics are fetched fresh on every read.
            /// </summary>
            public DeviceStats Stats
            {
                get
                {
                    return WithDisposedGuard(() =>
                    {
                        DeviceStats deviceStats;
                        O3EMain.VerifyCallResult(NativeMethods.DeviceGetStats(out deviceStats, _nativeDevice), "Device.GetDeviceStats");
                        return deviceStats;
                    });
                }
            }

            /// <summary>
            /// Return collected device stack traces
            /// </summary>
            public IEnumerable<string> DependentTraces => IO3EInstancesWatchdog.InstancesStackTrace;

            /// <summary>
            /// A failing result code is handed to VerifyCallResult, which turns it into an
            /// O3EException, as the catch in DirectoryEntriesV2 relies on.
            /// </summary>
            public void MakeDirectory(string path)
            {
                WithDisposedGuard(() =>
                {
                    O3EMain.VerifyCallResult(NativeMethods.DeviceMakeDirectory(path, _nativeDevice), "Device.MakeDirectory");
                });
            }

            public void EraseDirectory(string path)
            {
                WithDisposedGuard(() =>
                {
                    O3EMain.VerifyCallResult(NativeMethods.DeviceRemoveDirectory(path, _nativeDevice), "Device.EraseDirectory");
                });
            }

            /// <summary>
            /// Returns the count that native code reports for the entries it removed.
            /// </summary>
            public uint EraseNonEmptyDirectory(string path)
            {
                return WithDisposedGuard(() =>
                {
                    uint filesAndDirectoriesDeleted;
                    O3EMain.VerifyCallResult(NativeMethods.DeviceRemoveNonEmptyDirectory(path, out filesAndDirectoriesDeleted, _nativeDevice), "Device.EraseNonEmptyDirectory");
                    return filesAndDirectoriesDeleted;
                });
            }

            /// <summary>
            /// Native code reports accessibility as an int; any nonzero value becomes true, so 1 or
            /// -1 give true and only 0 gives false.
            /// </summary>
            public bool IsAccessible(string path, AccessModes mode)
            {
                return WithDisposedGuard(() =>
                {
                    int isAccessibleInt;
                    O3EMain.VerifyCallResult(NativeMethods.DeviceIsAccessible(path, mode, out isAccessibleInt, _nativeDevice), "Device.IsAccessible");
                    return isAccessibleInt != 0;
                });
            }

            public DirectoryEntry GetPathEntry(string path)
            {
                return WithDisposedGuard(() =>
                {
                    DirectoryEntry entry;
                    O3EMain.VerifyCallResult(NativeMethods.DeviceGetPathEntry(path, out entry, _nativeDevice), "Device.GetPathEntry");
                    return entry;
                });
            }

            /// <summary>
            /// Returns the marshalled array as it arrives; the count from native code is not used
            /// to trim or check it.
            /// </summary>
            public IEnumerable<string> DirectoryEntries(string path)
            {
                return WithDisposedGuard(() =>
                {
                    string[] entries;
                    uint entriesCount;
                    O3EMain.VerifyCallResult(NativeMethods.DeviceGetDirectoryEntries(path, out entries, out entriesCount, _nativeDevice), "Device.DirectoryEntries");
                    return entries;
                });
            }

            /// <summary>
            /// Native code invokes the callback for each entry during the call, while the read lock
            /// is held, so a concurrent Dispose waits until the scan has finished.
            /// </summary>
            public void ForEachFileInDirectory(string path, DirectoryScanAction callback)
            {
                WithDisposedGuard(() =>
                {
                    O3EMain.VerifyCallResult(NativeMethods.DeviceForEachFileInDirectory(path, callback, _nativeDevice), "Device.ForEachFileInDirectory");
                });
            }

            /// <summary>
            /// Collects entries through the V2 scan into a list and treats a missing path as empty:
            /// a NoSuchFileOrDirectory error is absorbed and the list returned, and every other
            /// error propagates.
            /// </summary>
            public IEnumerable<DirectoryEntry> DirectoryEntriesV2(string path)
            {
                // Takes the read lock by hand instead of using WithDisposedGuard so the catch
                // below can wrap only the native call.
                _disposedGuard.EnterReadLock();
                ThrowIfDisposed();


                List<DirectoryEntry> entries = new List<DirectoryEntry>();
                try
                {
                    // The lambda appends each entry reported by native code; the error label here
                    // is Device.OpenDirWalker, which is the text to search for in failures from
                    // this method.
                    O3EMain.VerifyCallResult(NativeMethods.DeviceForEachFileInDirectoryV2(path, entry => { entries.Add(entry); }, _nativeDevice), "Device.OpenDirWalker");
                }
                catch (O3EException exc)
                {
                    // Only the missing-path code is absorbed; for example, a path that does not
                    // exist yields whatever was collected, normally an empty list.
                    if (exc.ErrorCode != ErrorCode.NoSuchFileOrDirectory)
                        throw;
                }
                finally
                {
                    // Releases the read lock on every exit, including a rethrown error.
                    _disposedGuard.ExitReadLock();
                }
                return entries;
            }

            public void ForEachFileInDirectory(string path, DirectoryScanActionV2 callback)
            {
                WithDisposedGuard(() =>
                {
                    O3EMain.VerifyCallResult(NativeMethods.DeviceForEachFileInDirectoryV2(path, callback, _nativeDevice), "Device.ForEachFileInDirectoryV2");
                });
            }

            /// <summary>
            /// The OpenModes flags are passed to native code as an int, and the returned File takes
            /// the new handle with this device as its parent.
            /// </summary>
            public IFile Open(string path, OpenModes mode)
            {
                return WithDisposedGuard(() =>
                {
                    IntPtr fileHandle;
                    O3EMain.VerifyCallResult(NativeMethods.DeviceOpenFile(path, (int)mode, out fileHandle, _nativeDevice), "Device.Open");
                    return new File(fileHandle, this);
                });
            }

            /// <summary>
            /// volumeId is a value parameter, so passing it by ref only exposes this local copy to
            /// native code; the caller's Guid is left as it was.
            /// </summary>
            public ISnapshotFile OpenSnapshotFile(string path, Guid volumeId, StorageImageType imageType, StorageOpenModes mode, UInt64 size, UInt64 blockSize)
            {
                return WithDisposedGuard(() =>
                {
                    IntPtr fileHandle;
                    O3EMain.VerifyCallResult(NativeMethods.DeviceOpenSnapshotFileByPath(path, ref volumeId, (int)imageType, (int)mode, size, blockSize, _nativeDevice, out fileHandle), "Device.OpenSnapshotFile");
                    return new SnapshotFile(fileHandle, this);
                });
            }

            /// <summary>
            /// Same as the path overload, but the snapshot is located by scid.
            /// </summary>
            public ISnapshotFile OpenSnapshotFile(ulong scid, Guid volumeId, StorageImageType imageType, StorageOpenModes mode, ulong size, ulong blockSize)
            {
                return WithDisposedGuard(() =>
                {
                    IntPtr fileHandle;
                    O3EMain.VerifyCallResult(NativeMethods.DeviceOpenSnapshotFileByScid(scid, ref volumeId, (int)imageType, (int)mode, size, blockSize, _nativeDevice, out fileHandle), "Device.OpenSnapshotFile");
                    return new SnapshotFile(fileHandle, this);
                });
            }
            
            /// <summary>
            /// The rollback callback and its argument are forwarded to native code unchanged.
            /// </summary>
            public ISnapshotFile CreateSnapshotFileAfterRollback(string path, Guid volumeId, ulong rollbackScid, StorageLayerApiTypes.RofsStorageRollbackCallback callback, IntPtr callbackArg)
            {
                return WithDisposedGuard(() =>
                {
                    IntPtr fileHandle;
                    O3EMain.VerifyCallResult(NativeMethods.DeviceCreateSnapshotFileAfterRollback(ref volumeId, rollbackScid, path, callback, callbackArg, _nativeDevice, out fileHandle), "Device.CreateSnapshotFileAfterRollback");
                    return new SnapshotFile(fileHandle, this);
                });
            }

            public void SetSnapshotLinkage(ulong scid, Guid volumeId, ulong parentScid, ulong childScid, ulong baseScid)
            {
                WithDisposedGuard(() =>
                {
                    O3EMain.VerifyCallResult(NativeMethods.DeviceSetSnapshotLinkage(scid, ref volumeId, parentScid, childScid, baseScid, _nativeDevice), "Device.SetSnapshotLinkage");
                });
            }

            /// <summary>
            /// The four scids are declared outside the lambda and set to 0 because the compiler
            /// cannot tell that the lambda runs, so they must be definitely assigned before being
            /// read below.
            /// </summary>
            public O3ELinkageInfo GetSnapshotLinkage(ulong scid, Guid volumeId)
            {
                ulong parentLocalScid = 0, childLocalScid = 0, baseLocalScid = 0, writableLocalScid = 0;
                WithDisposedGuard(() =>
                {
                    O3EMain.VerifyCallResult(NativeMethods.DeviceGetSnapshotLinkage(scid, ref volumeId, 
                        out parentLocalScid, 
                        out childLocalScid, 
                        out baseLocalScid, 
                        out writableLocalScid, _nativeDevice), "Device.GetSnapshotLinkage");
                });
                // Built after the read lock has been released, from the values the native call
                // wrote.
                return new O3ELinkageInfo
                {
                    ParentScid = parentLocalScid,
                    BaseScid = baseLocalScid,
                    ChildScid = childLocalScid,
                    WritableScid = writableLocalScid,
                };
            }


            /// <summary>
            /// Passes the scid range, the expire callback and its argument straight to native code.
            /// </summary>
            public void DeleteSnapshotFiles(Guid volumeId, ulong startScid, ulong endScid, StorageLayerApiTypes.RofsStorageExpireCallback callback, IntPtr callbackArg)
            {
                WithDisposedGuard(() =>
                {
                    O3EMain.VerifyCallResult(NativeMethods.DeviceDeleteSnapshotFiles(ref volumeId, startScid, endScid, callback, callbackArg, _nativeDevice), "Device.DeleteSnapshotFiles");
                });
            }


            /// <summary>
            /// scid starts at 0 and goes by ref, so 0 is returned if native code succeeds without
            /// writing it.
            /// </summary>
            public ulong PathToScid(string path)
            {
                ulong scid = 0;
                WithDisposedGuard(() =>
                {
                    O3EMain.VerifyCallResult(NativeMethods.DevicePathToScid(path, ref scid, _nativeDevice), "Device.PathToScid");
                });
                return scid;
            }

            /// <summary>
            /// The StorageChangeSetFlags value travels as an int; the returned change set gets this
            /// device as its parent.
            /// </summary>
            public ISnapshotChangeSet OpenChangeSet(Guid volumeId, ulong startScid, ulong endScid, StorageChangeSetFlags flags)
            {
                return WithDisposedGuard(() =>
                {
                    IntPtr changeSet;
                    O3EMain.VerifyCallResult(NativeMethods.DeviceOpenChangeSet(ref volumeId, startScid, endScid, (int)flags, _nativeDevice, out changeSet), "Device.OpenChangeSet");
                    return new SnapshotChangeSet(changeSet, this);
                });
            }
            public ulong GetFileSize(string path)
            {
                return WithDisposedGuard(() =>
                {
                    ulong fileSize;
                    O3EMain.VerifyCallResult(NativeMethods.DeviceGetFileSize(path, out fileSize, _nativeDevice), "Device.GetFileSize");
                    return fileSize;
                });
            }
            /// <summary>
            /// Gets dedupe statistics by opening the file only to close it: a readable path is
            /// opened with Read and SharedRead, any other path with Write. IsAccessible and Open
            /// each take the lock separately, so a Dispose between them makes Open throw
            /// ObjectDisposedException.
            /// </summary>
            public DedupeStats GetDedupeStats(string filePath)
            {
                var mode = IsAccessible(filePath, AccessModes.Read) ? OpenModes.Read | OpenModes.SharedRead : OpenModes.Write;
                using (var file = Open(filePath, mode))
                {
                    // CloseAndReportDedupeStats closes the handle and marks the file disposed, so
                    // the Dispose at the end of the using block finds nothing left to close.
                    return file.CloseAndReportDedupeStats();
                }
            }

            public void Rename(string oldPath, string newPath)
            {
                WithDisposedGuard(() =>
                {
                    O3EMain.VerifyCallResult(NativeMethods.DeviceRenameFile(oldPath, newPath, _nativeDevice), "Device.Rename");
                });
            }

            public void Unlink(string path)
            {
                WithDisposedGuard(() =>
                {
                    O3EMain.VerifyCallResult(NativeMethods.DeviceUnlink(path, _nativeDevice), "Device.Unlink");
                });
            }
            #endregion

            #region IDisposable
            /// <summary>
            /// Only runs on the disposing path and only once; the write lock waits for every
            /// guarded call in flight to release its read lock.
            /// </summary>
            protected override void Dispose(bool disposing)
            {
                if (disposing && !_disposed)
                {
                    _disposedGuard.EnterWriteLock();
                    try
                    {
                        // Reads the handle and leaves zero in the field in one atomic step, so the
                        // handle is closed at most once.
                        IntPtr nativeDevice = Interlocked.CompareExchange(ref _nativeDevice, IntPtr.Zero, _nativeDevice);
                        if (IntPtr.Zero != nativeDevice)
                        {
                            NativeMethods.DeviceClose(nativeDevice);
                        }
                        // Set while the write lock is held, so any reader that gets the lock
                        // afterwards sees the device as closed.
                        _disposed = true;
                    }
                    finally
                    {
                        _disposedGuard.ExitWriteLock();
                    }
                }

                // Runs whether or not this call closed the handle.
                base.Dispose(disposing);
            }
            #endregion

            #region Private Methods
            /// <summary>
            /// Checked only while some side of _disposedGuard is held, so it cannot race with
            /// Dispose setting the flag.
            /// </summary>
            private void ThrowIfDisposed()
            {
                if (_disposed)
                {
                    throw new ObjectDisposedException(GetType().Name);
                }
            }

            /// <summary>
            /// Several threads can run guarded calls at once; an exception from func propagates
            /// after the read lock is released.
            /// </summary>
            private T WithDisposedGuard<T>(Func<T> func)
            {
                _disposedGuard.EnterReadLock();
                try
                {
                    ThrowIfDisposed();
                    return func();
                }
                finally
                {
                    _disposedGuard.ExitReadLock();
                }
            }

            /// <summary>
            /// Same guard as the generic overload, for calls that return nothing.
            /// </summary>
            private void WithDisposedGuard(Action action)
            {
                _disposedGuard.EnterReadLock();
                try
                {
                    ThrowIfDisposed();
                    action();
                }
                finally
                {
                    _disposedGuard.ExitReadLock();
                }
            }
            #endregion
        }
    }
}
