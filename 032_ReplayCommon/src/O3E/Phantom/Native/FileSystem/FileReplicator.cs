/*
 * Wraps a native replicator handle that runs a replication from a source file to a target file
 * over an offset range, exposing its state, the number of bytes copied and a stop request.
 * FileReplicatorFactory starts it through FileReplicatorStart or FileReplicatorIncludeFile, using
 * handles taken from the two File objects, and hands the native handle and callback delegate to a
 * new FileReplicator. The replicator guards its handle with the same read/write-lock pattern as
 * Device and File and closes it on Dispose.
 */
using System;
using Replay.Common.O3E.Phantom.Contracts.O3EFileSystem;
using Replay.Common.O3E.Phantom.Contracts.O3EFileSystem.Data;
using Replay.Logging;
using System.Threading;

namespace Replay.Common.O3E.Phantom.Native.FileSystem
{
	namespace WrapperClasses
	{
		/// <summary>
		/// O3E file replicator interface
		/// </summary>
		public class FileReplicator : IFileReplicator
		{
			private static readonly ILogger _logger = LoggerFactory.Instance.GetCurrentClassLogger();

			#region Disposing

			private readonly ReaderWriterLockSlim _disposedGuard;
			private bool _disposed;
			#endregion

			#region Members
			/// <summary>
			/// Native file replicator handle
			/// </summary>
			private IntPtr _nativeFileReplicator;

			/// <summary>
			/// Callback to be called from native
			/// </summary>
			private ReplicationCallback _replicationCallback;
			#endregion

			#region Construction
			/// <summary>
			/// Takes over the native replicator handle, which only Dispose closes.
			/// </summary>
			public FileReplicator(IntPtr nativeFileReplicator, ReplicationCallback replicationCallback)
			{
				_disposedGuard = new ReaderWriterLockSlim(LockRecursionPolicy.SupportsRecursion);
				_nativeFileReplicator = nativeFileReplicator;
				// Holding this reference keeps the delegate reachable for the garbage collector
				// while native code may still call it.
				_replicationCallback = replicationCallback;

				// Logs only whether a callback was supplied, never the delegate itself.
				_logger.Trace("Callback is {0}.", _replicationCallback != null ? "not empty" : "empty");
			}
			#endregion

			#region IFileReplicator Implementation

			public ReplicationState State
			{
				get
				{
					return WithDisposedGuard(() =>
					{
						ReplicationState state;
						O3EMain.VerifyCallResult(NativeMethods.FileReplicatorGetState(out state, _nativeFileReplicator), "FileReplicator.State");
						return state;
					});
				}
			}

			/// <summary>
			/// Read fresh from native code on each access.
			/// </summary>
			public ulong CopiedBytesCount
			{
				get
				{
					return WithDisposedGuard(() =>
					{
						ulong count;
						O3EMain.VerifyCallResult(NativeMethods.FileReplicatorCopiedBytesCount(out count, _nativeFileReplicator), "FileReplicator.CopiedBytesCount");
						return count;
					});
				}
			}
			#endregion

			#region IReplicator Implementation
			/// <summary>
			/// Only sends the stop request; it returns once native code has accepted or rejected
			/// it.
			/// </summary>
			public void RequestStop()
			{
				WithDisposedGuard(() =>
				{
					O3EMain.VerifyCallResult(NativeMethods.FileReplicatorRequestStop(_nativeFileReplicator), "FileReplicator.RequestStop");
				});
			}
			#endregion

			#region IDisposable
			/// <summary>
			/// Standard dispose pattern: the disposing path releases the handle, and
			/// SuppressFinalize skips finalization for this object.
			/// </summary>
			public void Dispose()
			{
				Dispose(true);
				GC.SuppressFinalize(this);
			}

			protected virtual void Dispose(bool disposing)
			{
				if (disposing && !_disposed)
				{
					_disposedGuard.EnterWriteLock();
					try
					{
						// Atomically takes the handle and leaves zero, so the native close happens
						// at most once.
						IntPtr nativeReplicator = Interlocked.CompareExchange(ref _nativeFileReplicator, IntPtr.Zero, _nativeFileReplicator);
						if (IntPtr.Zero != nativeReplicator)
						{
							NativeMethods.FileReplicatorClose(nativeReplicator);
						}
						// The delegate is released only after the native replicator is closed, so
						// native code no longer holds its function pointer.
						_replicationCallback = null;
						_disposed = true;
					}
					finally
					{
						_disposedGuard.ExitWriteLock();
					}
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

		/// <summary>
		/// O3E file replicator instantiator
		/// </summary>
		public class FileReplicatorFactory : IFileReplicatorFactory
		{
			/// <summary>
			/// Both files must be the concrete File type, or the cast throws InvalidCastException;
			/// GetNativeHandle throws ObjectDisposedException for a closed file.
			/// </summary>
			public IFileReplicator IncludeImage(IFile source, IFile target, ulong sourceOffset, ulong targetOffset, ulong length, ReplicationCallback replicationCallback, IntPtr api)
			{
				IntPtr from = ((File) source).GetNativeHandle();
				IntPtr into = ((File) target).GetNativeHandle();
				IntPtr nativeFileReplicatorHandle;
				// IntPtr.Zero is passed as the callback argument, so the callback receives no
				// per-replication state from here.
				O3EMain.VerifyCallResult(NativeMethods.FileReplicatorIncludeFile(from, into, sourceOffset, targetOffset, length, replicationCallback, IntPtr.Zero, out nativeFileReplicatorHandle, api), "FileReplicatorFactory.IncludeImage");
				return new FileReplicator(nativeFileReplicatorHandle, replicationCallback);
			}

			/// <summary>
			/// Same handle extraction and wrapping as IncludeImage, but starts the replication
			/// through FileReplicatorStart.
			/// </summary>
			public IFileReplicator StartReplication(IFile source, IFile target, ulong sourceOffset, ulong targetOffset, ulong length, ReplicationCallback replicationCallback, IntPtr api)
			{
				IntPtr from = ((File) source).GetNativeHandle();
				IntPtr into = ((File) target).GetNativeHandle();
				IntPtr nativeFileReplicatorHandle;
				O3EMain.VerifyCallResult(NativeMethods.FileReplicatorStart(from, into, sourceOffset, targetOffset, length, replicationCallback, IntPtr.Zero, out nativeFileReplicatorHandle, api), "FileReplicatorFactory.StartReplication");
				return new FileReplicator(nativeFileReplicatorHandle, replicationCallback);
			}
		}
	}
}
