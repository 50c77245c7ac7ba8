/*
 * Wraps one native file handle for reads, writes, truncation and flushing, guarded like its
 * device: each operation holds the read side of _disposedGuard and checks _disposed, while closing
 * takes the write side. The file ends one of two ways: CloseAndReportDedupeStats closes the handle
 * and returns native dedupe statistics, or Dispose closes it through the overridable
 * CloseInternal. FileReplicatorFactory reads the handle through GetNativeHandle.
 */
using System;
using System.Runtime.InteropServices;
using System.Threading;
using Replay.Common.O3E.Phantom.Contracts;
using Replay.Common.O3E.Phantom.Contracts.O3EFileSystem;
using Replay.Common.O3E.Phantom.Contracts.O3EFileSystem.Data;
using Replay.Common.O3E.Phantom.Native.FileSystem.Watchdog;

namespace Replay.Common.O3E.Phantom.Native.FileSystem
{
	namespace WrapperClasses
	{
		/// <summary>
		/// O3E file implementation
		/// </summary>
		public class File : InstanceCountable, IFile
		{
			#region Members
			/// <summary>
			/// Native file handle held by file instance
			/// </summary>
			private IntPtr _nativeFile;

			/// <summary>
			/// Lock voiding closing the file and operation in-flight
			/// </summary>
			private readonly ReaderWriterLockSlim _disposedGuard;

			/// <summary>
			/// Set by CloseAndReportDedupeStats or Dispose; once true, every guarded call throws
			/// ObjectDisposedException.
			/// </summary>
			private bool _disposed;
			#endregion

			#region Construction
			public File(IntPtr nativeFile, IInstanceCountable parent)
				:base("File", parent)
			{
				_nativeFile = nativeFile;
				// Recursion is needed because the byte[] overloads of Read and Write call the
				// IntPtr overloads, which take the read lock again on the same thread.
				_disposedGuard = new ReaderWriterLockSlim(LockRecursionPolicy.SupportsRecursion);
			}
			#endregion  

			#region IFile Interface
			public virtual ulong Size
			{
				get
				{
					return WithDisposedGuard(() =>
					{
						ulong fileSize;
						O3EMain.VerifyCallResult(NativeMethods.FileSize(out fileSize, _nativeFile), "File.Size");
						return fileSize;
					});
				}
			}

			/// <summary>
			/// Pins the array so the garbage collector cannot move it while native code fills it,
			/// and unpins it in finally even if the read fails; length goes through unchanged, so
			/// it must not exceed buffer.Length.
			/// </summary>
			public virtual UInt64 Read(ulong offset, ulong length, byte[] buffer, ReadPriority priority = ReadPriority.Normal, ReadAheadConf readAhead = ReadAheadConf.Normal)
			{
				return WithDisposedGuard(() =>
				{
					GCHandle bufferHandle = GCHandle.Alloc(buffer, GCHandleType.Pinned);
					IntPtr bufferPtr = bufferHandle.AddrOfPinnedObject();
					try
					{
						return Read(offset, length, bufferPtr, priority, readAhead);
					}
					finally
					{
						bufferHandle.Free();
					}
				});
			}

			/// <summary>
			/// Priority and read-ahead enums go to native code as ints; the return value is the
			/// byte count native code reports as read.
			/// </summary>
			public virtual UInt64 Read(ulong offset, ulong length, IntPtr buffer, ReadPriority priority = ReadPriority.Normal, ReadAheadConf readAhead = ReadAheadConf.Normal)
			{
				return WithDisposedGuard(() =>
				{
					ulong bytesRead;
					O3EMain.VerifyCallResult(NativeMethods.FileReadWithPriority(offset, length, buffer, out bytesRead, (int)priority, (int)readAhead, _nativeFile), "File.Read");
					return bytesRead;
				});
			}

			/// <summary>
			/// Pins the array for the duration of the native write, as Read does; length must stay
			/// within buffer.Length.
			/// </summary>
			public virtual UInt64 Write(ulong offset, ulong length, byte[] buffer)
			{
				return WithDisposedGuard(() =>
				{
					GCHandle bufferHandle = GCHandle.Alloc(buffer, GCHandleType.Pinned);
					IntPtr bufferPtr = bufferHandle.AddrOfPinnedObject();
					try
					{
						return Write(offset, length, bufferPtr);
					}
					finally
					{
						bufferHandle.Free();
					}
				});
			}

			public virtual UInt64 Write(ulong offset, ulong length, IntPtr buffer)
			{
				return WithDisposedGuard(() =>
				{
					ulong bytesWritten;
					O3EMain.VerifyCallResult(NativeMethods.FileWrite(offset, length, buffer, out bytesWritten, _nativeFile), "File.Write");
					return bytesWritten;
				});
			}

			public void Truncate(ulong newSize)
			{
				WithDisposedGuard(() =>
				{
					O3EMain.VerifyCallResult(NativeMethods.FileTruncate(newSize, _nativeFile), "File.Truncate");
				});
			}

			/// <summary>
			/// Closes the native file while the write lock is held; the handle is swapped to
			/// zero first so a later Dispose does not close it again.
			/// </summary>
			public virtual DedupeStats CloseAndReportDedupeStats()
			{
				_disposedGuard.EnterWriteLock();
				try
				{
					// Checked under the write lock, so a second call, or a call after Dispose,
					// throws ObjectDisposedException.
					ThrowIfDisposed();
					var stats = new DedupeStats();
					// After this swap _nativeFile is zero and the file is marked disposed, so later
					// Read, Write or Flush calls throw ObjectDisposedException.
					IntPtr nativeFile = Interlocked.CompareExchange(ref _nativeFile, IntPtr.Zero, _nativeFile);
					_disposed = true;
					// If the handle is already zero, a default DedupeStats is returned without
					// calling native code.
					if (IntPtr.Zero != nativeFile)
					{
						// If the native close reports failure, the exception propagates, but the
						// file is already marked disposed and its handle zeroed.
						O3EMain.VerifyCallResult(NativeMethods.FileCloseAndReportDedupeStats(out stats, nativeFile), "File.CloseAndReportDedupeStats");
					}
					return stats;
				}
				finally
				{
					_disposedGuard.ExitWriteLock();
				}
			}

			public virtual void Flush()
			{
				WithDisposedGuard(() =>
				{
					O3EMain.VerifyCallResult(NativeMethods.FileFlush(_nativeFile), "File.Flush");
				});
			}
			#endregion

			#region Internal methods
			/// <summary>
			/// Return native handle with dispose guarder
			/// </summary>
			internal IntPtr GetNativeHandle()
			{
				// Throws ObjectDisposedException once the file is closed, rather than returning a
				// zero handle.
				return WithDisposedGuard(() => _nativeFile);
			}

			#endregion

			#region IDisposable Implementation
			/// <summary>
			/// Runs whether disposing is true or false; after CloseAndReportDedupeStats, _disposed
			/// is already true and this branch is skipped.
			/// </summary>
			protected override void Dispose(bool disposing)
			{
				if (!_disposed)
				{
					_disposedGuard.EnterWriteLock();
					try
					{
						CloseInternal();
						_disposed = true;
					}
					finally
					{
						_disposedGuard.ExitWriteLock();
					}
					_disposedGuard.Dispose();
				}
				base.Dispose(disposing);
			}

			/// <summary>
			/// Overridable so a derived type can change how the handle is released; it is called
			/// with the write lock held.
			/// </summary>
			protected virtual void CloseInternal()
			{
				IntPtr nativeFile = ResetNativeHandle();
				if (IntPtr.Zero != nativeFile)
				{
					NativeMethods.FileClose(nativeFile);
				}
			}
			#endregion

			#region Protected Methods

			/// <summary>
			/// Returns the current handle and leaves zero behind atomically, so a second call
			/// returns IntPtr.Zero.
			/// </summary>
			protected IntPtr ResetNativeHandle()
			{
				return Interlocked.CompareExchange(ref _nativeFile, IntPtr.Zero, _nativeFile);
			}

			/// <summary>
			/// Used by the public members and available to derived types, so their native calls get
			/// the same close-versus-in-flight protection.
			/// </summary>
			protected T WithDisposedGuard<T>(Func<T> func)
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

			protected void WithDisposedGuard(Action action)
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

			#region Private Methods
			private void ThrowIfDisposed()
			{
				if (_disposed)
				{
					throw new ObjectDisposedException(GetType().Name);
				}
			}
			#endregion
		}
	}
}
