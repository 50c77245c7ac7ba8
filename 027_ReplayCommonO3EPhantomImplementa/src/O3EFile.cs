/*
 * Wraps one native O3E file on a device and funnels reads, writes, flushes, renames, replication
 * and merges through it. Each data operation first checks that the file is not marked deleted,
 * then takes the wrapper's operation lock and opens a diagnostics message scope before calling
 * into the native file or the device. The native wrapper is created lazily on first use. Delete
 * only marks the object; the device deletion happens in Dispose, after the native handle is
 * closed. Callers must therefore dispose every instance for a deletion to take effect.
 */
namespace Replay.Common.O3E.Phantom.Implementation
{
	using System;
	using System.Globalization;
	using System.Threading;

	using O3E.Phantom.Contracts;
	using O3E.Phantom.Contracts.Diagnostic;
	using O3E.Phantom.Contracts.Internal.LockingPolicy;
	using O3E.Phantom.Contracts.Operations.O3E;
	using O3E.Phantom.Contracts.Storage;
	using Containers.Contracts.Buffers;
	using Containers.Contracts.Collections;
	using Internal;
	using Logging;

	/// <summary>
	/// Lock is an externally assigned semaphore for ILockable; this class never creates it but
	/// disposes and clears it in Dispose.
	/// </summary>
	public class O3EFile : IO3EFile, IO3EFileSystemItem, ILockable
	{
		private static readonly ILogger _logger = LoggerFactory.Instance.GetCurrentClassLogger();

		private readonly IO3EDiagnosticsMessageProcessor _diagnosticsMessageProcessor;
		private readonly Lazy<INativeO3EFileWrapper> _underlyingFile;

		/// <summary>
		/// Set by Delete and never cleared, so every later call guarded by CheckIfDeleted throws.
		/// </summary>
		private bool _isDeleted;
		private bool _disposed;

		/// <summary>
		/// FullPath must be assigned before CreateUnderlyingFile, because the lazy factory reads
		/// FullPath when it first runs.
		/// </summary>
		public O3EFile(
			string name,
			IO3EDirectory parentDirectory,
			IO3EDeviceInternal device,
			bool writable)
		{
			Name = name;
			ParentDirectory = parentDirectory;
			Device = device;
			FullPath = GetFullPath();

			_underlyingFile = CreateUnderlyingFile(writable);
			_diagnosticsMessageProcessor = device.DiagnosticsMessageProcessor;
		}

		public O3EFile(
			INativeO3EFileWrapper fileWrapper,
			string name,
			IO3EDirectory parentDirectory,
			IO3EDeviceInternal device)
		{
			Name = name;
			ParentDirectory = parentDirectory;
			Device = device;
			FullPath = GetFullPath();

			_underlyingFile = new Lazy<INativeO3EFileWrapper>(() => fileWrapper);
			_diagnosticsMessageProcessor = device.DiagnosticsMessageProcessor;

			// Forces the Lazy to hold its value so that IsValueCreated is true and Dispose
			// disposes the supplied wrapper even if the file is never used.
			_underlyingFile.Value.ToString();
		}

		public string Name
		{
			get;
			private set;
		}

		public string FullPath
		{
			get;
			private set;
		}

		/// <summary>
		/// Asks the device on every read rather than caching, and throws once the file is marked
		/// deleted.
		/// </summary>
		public ulong Size
		{
			get { return GetSize(); }
		}

		public IO3EDirectory ParentDirectory
		{
			get;
			private set;
		}

		public IO3EDeviceInternal Device
		{
			get;
			private set;
		}

		public SemaphoreSlim Lock
		{
			get;
			set;
		}

		protected virtual INativeO3EFileWrapper UnderlyingWrapper
		{
			get { return _underlyingFile.Value; }
		}

		protected IO3EDiagnosticsMessageProcessor DiagnosticsMessageProcessor
		{
			get { return _diagnosticsMessageProcessor; }
		}

		/// <summary>
		/// The finally block marks the file deleted even when Flush throws, so the object becomes
		/// unusable either way; the device removes the file only in Dispose.
		/// </summary>
		public void Delete()
		{
			CheckIfDeleted();

			try
			{
				Flush();
			}
			finally
			{
				_isDeleted = true;

				_logger.Trace("O3E file '{0}' has been marked for delete", FullPath);
			}
		}

		public void Flush()
		{
			CheckIfDeleted();

			// An exclusive lock keeps reads and writes out while buffered data is flushed.
			using (_underlyingFile.Value.OperationLocker.LockForExclusiveOperation())
			{
				var file = _underlyingFile.Value.GetWritableFile();

				using (_diagnosticsMessageProcessor.SendMessage<FlushOperation>(OperationTypes.Flush, Device.ParentStorageGroup.ParentSession.SessionHostName, FullPath))
				{
					file.Flush();
				}
			}
		}

		public void Rename(string fullPath)
		{
			CheckIfDeleted();

			// Steps run in this order: resolve or open the new parent directory, rename the native
			// file, then update Name, ParentDirectory and FullPath. FullPath is rebuilt from the
			// new parent's FullPath plus the new name. If the native rename throws, the stored
			// path fields keep their old values.
			using (_underlyingFile.Value.OperationLocker.LockForExclusiveOperation())
			{
				var parentDirectory = ((IO3EDevice)this.Device).OpenDirectory(O3EPath.GetParent(fullPath), true, true);

				_underlyingFile.Value.Rename(fullPath);

				this.ParentDirectory = parentDirectory;
				this.Name = O3EPath.GetNameFromFullPath(fullPath);
				this.FullPath = GetFullPath();
			}
		}

		public ulong Read(IBuffer buffer, ulong offset, ulong length,
			ReadPriority priority = ReadPriority.NonUrgent,
			ReadAheadConf readAhead = ReadAheadConf.On)
		{
			CheckIfDeleted();

			// Locks are taken in this order: the device locking policy for this file, then the
			// wrapper's read/write lock, then the diagnostics scope. The method returns whatever
			// byte count the native read reports.
			using (Device.LockingPolicy.Lock(this))
			{
				using (_underlyingFile.Value.OperationLocker.LockForReadOrWrite())
				{
					var file = _underlyingFile.Value.GetFile();

					using (_diagnosticsMessageProcessor.SendMessage<ReadOperation>(OperationTypes.Read, Device.ParentStorageGroup.ParentSession.SessionHostName, FullPath, offset, length))
					{
						return file.Read(offset, length, buffer.Ptr, priority, readAhead);
					}
				}
			}
		}

		public ulong Read(byte[] buffer, ulong offset, ulong length,
			ReadPriority priority = ReadPriority.NonUrgent,
			ReadAheadConf readAhead = ReadAheadConf.On)
		{
			CheckIfDeleted();

			using (Device.LockingPolicy.Lock(this))
			{
				using (_underlyingFile.Value.OperationLocker.LockForReadOrWrite())
				{
					var file = _underlyingFile.Value.GetFile();

					using (_diagnosticsMessageProcessor.SendMessage<ReadOperation>(OperationTypes.Read, Device.ParentStorageGroup.ParentSession.SessionHostName, FullPath, offset, length))
					{
						return file.Read(offset, length, buffer, priority, readAhead);
					}
				}
			}
		}

		public void Write(IBuffer buffer, ulong offset, ulong length)
		{
			CheckIfDeleted();

			using (Device.LockingPolicy.Lock(this))
			{
				using (_underlyingFile.Value.OperationLocker.LockForReadOrWrite())
				{
					var file = _underlyingFile.Value.GetWritableFile();

					using (_diagnosticsMessageProcessor.SendMessage<WriteOperation>(OperationTypes.Write, Device.ParentStorageGroup.ParentSession.SessionHostName, FullPath, offset, length))
					{
						var writtenBytes = file.Write(offset, length, buffer.Ptr);

						// A short write is turned into an exception. For example, a request for
						// 4096 bytes that writes 1024 throws and reports both counts.
						if (writtenBytes != length)
							throw new InvalidOperationException(
								string.Format(
									CultureInfo.InvariantCulture,
									"Failed to write '{0}' bytes to file '{1}'. '{2}' bytes have been written",
									length, FullPath, writtenBytes));
					}
				}
			}
		}

		public void Write(byte[] buffer, ulong offset, ulong length)
		{
			CheckIfDeleted();

			using (Device.LockingPolicy.Lock(this))
			{
				using (_underlyingFile.Value.OperationLocker.LockForReadOrWrite())
				{
					var file = _underlyingFile.Value.GetWritableFile();

					using (_diagnosticsMessageProcessor.SendMessage<WriteOperation>(OperationTypes.Write, Device.ParentStorageGroup.ParentSession.SessionHostName, FullPath, offset, length))
					{
						var writtenBytes = file.Write(offset, length, buffer);

						if (writtenBytes != length)
							throw new InvalidOperationException(string.Format(CultureInfo.InvariantCulture,
								O3EImplementationLocalization.DataWriteFailed, length, FullPath, writtenBytes));
					}
				}
			}
		}

		/// <summary>
		/// The target must be an O3EFile, because the cast is needed to reach its private wrapper.
		/// When the offsets differ, the whole range is replicated in one device call. Equal offsets
		/// go through the bitmap overload instead. For example, sourceOffset 100 and length 50 give
		/// a 150-bit bitmap with bits 100 to 149 set. With blockSize 1 that is one extent at offset
		/// 100 of length 50.
		/// </summary>
		public virtual void ReplicateToFile(IO3EFile targetFile, ulong sourceOffset, ulong targetOffset, ulong length, Action<ulong> progressCallback, CancellationToken cancellationToken, DirectReplicationTerminationBundle terminationBundle)
		{
			if (targetOffset != sourceOffset)
			{
				var o3ETargetFile = (O3EFile)targetFile;

				// The source replication lock is taken before the target's. Both files are then
				// opened in their replication modes for the duration of the copy.
				using (_underlyingFile.Value.OperationLocker.LockForReplication())
				using (o3ETargetFile._underlyingFile.Value.OperationLocker.LockForReplication())
				using (var sourceReplicationFile = this.Device.OpenFileAsReplicationSource(this.FullPath))
				using (var targetReplicationFile = o3ETargetFile.Device.OpenFileAsReplicationTarget(o3ETargetFile.FullPath))
				using (NDC.Push("Replicating O3E file '{0}' to new file '{1}'", new object[] { FullPath, targetFile.FullPath }))
				using (_diagnosticsMessageProcessor.SendMessage<ReplicateOperation>(OperationTypes.Replicate, Device.Name, FullPath, targetFile.FullPath, sourceOffset, length))
				{
					this.Device.ReplicateToFile(sourceReplicationFile, targetReplicationFile, sourceOffset, targetOffset, length, bytes => progressCallback?.Invoke(bytes), cancellationToken, terminationBundle);
				}

				return;
			}

			var bitmap = new Containers.Implementation.Collections.SparseBitmap(sourceOffset + length);
			bitmap.SetRange(sourceOffset, length, true);

			ReplicateToFile(targetFile, bitmap, 1u, progressCallback, cancellationToken, terminationBundle);
		}

		/// <summary>
		/// Each set extent of the bitmap is scaled by blockSize into a byte range and replicated to
		/// the same offset in the target.
		/// </summary>
		public virtual void ReplicateToFile(IO3EFile targetFile, IBitmap bitmap, uint blockSize, Action<ulong> progressCallback, CancellationToken cancellationToken, DirectReplicationTerminationBundle terminationBundle)
		{
			var o3ETargetFile = (O3EFile)targetFile;

			using (_underlyingFile.Value.OperationLocker.LockForReplication())
			using (o3ETargetFile._underlyingFile.Value.OperationLocker.LockForReplication())
			using (var sourceReplicationFile = this.Device.OpenFileAsReplicationSource(this.FullPath))
			using (var targetReplicationFile = o3ETargetFile.Device.OpenFileAsReplicationTarget(o3ETargetFile.FullPath))
			using (NDC.Push("Replicating O3E file '{0}' to new file '{1}'", new object[] { FullPath, targetFile.FullPath }))
			{
				var totalBytesReplicated = 0ul;
				// Adds the bytes finished in earlier extents to each value the device reports, so
				// progress is cumulative. For example, with extents of 16384 and 8192 bytes, a
				// report of 100 during the second extent is passed on as 16484.
				var callback = new Action<ulong>(bytes =>
				{
					if (progressCallback != null)
					{
						progressCallback(totalBytesReplicated + bytes);
					}
				});

				foreach (var extent in bitmap.EnumerateExtents())
				{
					var sourceOffset = extent.Index * blockSize;
					var targetOffset = sourceOffset; //replication to same region of file
					var length = extent.Length * blockSize;

					using (_diagnosticsMessageProcessor.SendMessage<ReplicateOperation>(OperationTypes.Replicate, Device.Name, FullPath, targetFile.FullPath, sourceOffset, length))
					{
						this.Device.ReplicateToFile(sourceReplicationFile, targetReplicationFile, sourceOffset, targetOffset, length, callback, cancellationToken, terminationBundle);
						totalBytesReplicated += length;
					}
				}
			}
		}

		public virtual void MergeToFile(IO3EFile targetFile, CancellationToken cancellationToken)
		{
			using (NDC.Push("Including image O3E file '{0}' to file '{1}'", new object[] { FullPath, targetFile.FullPath }))
			{
				_logger.Debug("Starting merge to file");
				// GetSize throws if this file is marked deleted, so a deleted file cannot be
				// merged whole.
				MergeToFile(targetFile, 0, 0, GetSize(), cancellationToken);
				_logger.Debug("Merging to file has finished successfully");
			}
		}

		public virtual void MergeToFile(IO3EFile targetFile, ulong sourceOffset, ulong targetOffset, ulong length, CancellationToken cancellationToken)
		{
			// Only this file's wrapper is locked here. The device is handed both native wrappers
			// directly, which requires the target to be an O3EFile.
			using (_underlyingFile.Value.OperationLocker.LockForReadOrWrite())
			using (_diagnosticsMessageProcessor.SendMessage<MergeOperation>(OperationTypes.Merge, Device.ParentStorageGroup.ParentSession.SessionHostName, FullPath, targetFile.FullPath, sourceOffset, length))
			{
				var o3ETargetFile = (O3EFile)targetFile;

				Device.MergeToFile(
					_underlyingFile.Value, o3ETargetFile._underlyingFile.Value,
					sourceOffset, targetOffset, length, cancellationToken);
			}
		}

		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}

		protected void CheckIfDeleted()
		{
			if (_isDeleted)
				throw new InvalidOperationException(O3EImplementationLocalization.ObjectDeleted);
		}

		/// <summary>
		/// Repeated calls do nothing after the first completes. The native wrapper is disposed only
		/// if it was created, so a never-used file is not opened just to be closed. An O3EException
		/// from closing is logged rather than thrown. A file marked deleted is removed through the
		/// device only after its handle is closed.
		/// </summary>
		protected virtual void Dispose(bool disposing)
		{
			if (_disposed)
				return;

			if (!disposing)
			{
				_logger.Error("File handle was disposed from finalizer. This is not good. We are not disposing files somewhere.");
			}

			if (_underlyingFile.IsValueCreated)
			{
				try
				{
					_underlyingFile.Value.Dispose();
				}
				catch (O3EException ex)
				{
					_logger.ErrorException(ex, "Failed to Dispose O3E file {0}", FullPath);
				}
			}

			if (_isDeleted)
			{
				using (_diagnosticsMessageProcessor.SendMessage<DeleteOperation>(OperationTypes.Delete, Device.ParentStorageGroup.ParentSession.SessionHostName, FullPath))
					Device.DeleteFile(FullPath);
			}

			if (Lock != null)
			{
				Lock.Dispose();
				Lock = null;
			}

			_disposed = true;
		}

		protected virtual Lazy<INativeO3EFileWrapper> CreateUnderlyingFile(bool writable)
		{
			// Chooses between writable and read-only open when the file is first used, using
			// FullPath as it is at that moment.
			return new Lazy<INativeO3EFileWrapper>(() => writable ? Device.OpenFileWritable(FullPath) : Device.OpenFile(FullPath));
		}

		private ulong GetSize()
		{
			CheckIfDeleted();

			return Device.GetFileSizeByFullPath(FullPath);
		}

		private string GetFullPath()
		{
			// Without a parent directory, FullPath is just the Name.
			return ParentDirectory != null ? O3EPath.Combine(ParentDirectory.FullPath, Name) : Name;
		}
	}
}
