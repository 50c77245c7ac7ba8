/*
 * Wraps a storage-layer IDevice as an O3E device. It creates, opens, renames and deletes files,
 * directories and snapshot files, reports device attributes and snapshot linkage, and runs
 * replication and merge between opened files. Each open runs the underlying call inside a
 * diagnostics message scope and, on success, increments a shared open-handle count that CloseFile
 * decrements; dropping or disposing the device checks that count. Initialize must run first: it
 * stores the locking policy, ensures the AppRecoveryRoot directory exists under the root, and can
 * start a 30-second timer that sets the device-full flag read by CheckForFreeSpace. After the
 * underlying device is dropped or disposed, most members throw InvalidOperationException until
 * ReplaceUnderlyingDevice supplies a new one.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using Replay.Common.O3E.Phantom.Contracts;
using Replay.Common.O3E.Phantom.Contracts.Diagnostic;
using Replay.Common.O3E.Phantom.Contracts.Internal;
using Replay.Common.O3E.Phantom.Contracts.Internal.LockingPolicy;
using Replay.Common.O3E.Phantom.Contracts.Operations.O3E;
using Replay.Common.O3E.Phantom.Contracts.O3EFileSystem;
using Replay.Common.O3E.Phantom.Contracts.O3EFileSystem.Data;
using Replay.Common.O3E.Phantom.Contracts.Storage;
using Replay.Common.O3E.Phantom.Implementation.Internal;
using Replay.Logging;

namespace Replay.Common.O3E.Phantom.Implementation.Storage
{
	public sealed class O3EDevice : IO3EDeviceInternal, IO3EDevice, IO3EFileOpener, IDisposable
	{
		/// <summary>
		/// Root path of the underlying device. GetFileSystemItemType answers Directory for it
		/// without calling the device, and InitializeInternal lists it to find the application
		/// root.
		/// </summary>
		private const string Root = "/";
		private static readonly ILogger _logger = LoggerFactory.Instance.GetCurrentClassLogger();
		private readonly IO3EDiagnosticsMessageProcessor _diagnosticsMessageProcessor;
		private readonly IFileReplicatorFactory _fileReplicatorFactory;

		/// <summary>
		/// Name of the application directory kept directly under Root. Initialize compares it
		/// case-insensitively when checking whether it already exists.
		/// </summary>
		private const string RootDirectoryName = "AppRecoveryRoot";
		/// <summary>
		/// Free-space threshold of 512 MiB, that is 512 × 1024 × 1024 = 536,870,912 bytes; below it
		/// the monitor marks the device full.
		/// </summary>
		private const ulong MinimalFreeSpace = 512UL * 1024 * 1024;

		/// <summary>
		/// Set by the constructor and by ReplaceUnderlyingDevice, and cleared to null by the drop
		/// methods and Dispose. ThrowIfUnderlyingDeviceIsNull and UnderlyingDeviceAvailable test it
		/// for null.
		/// </summary>
		private IDevice _underlyingDevice;
		/// <summary>
		/// A 0 or 1 flag swapped with Interlocked, so only one timer tick at a time runs the
		/// free-space check.
		/// </summary>
		private int _observationIsInProgress;
		private Timer _timer;
		/// <summary>
		/// Written by the timer callback and read by CheckForFreeSpace; it stays false when
		/// monitoring was not requested.
		/// </summary>
		private bool _deviceIsFull;
		/// <summary>
		/// Count of files opened through this device and not yet closed through CloseFile; it is
		/// changed only with Interlocked.
		/// </summary>
		private int _openHandles;
		/// <summary>
		/// Guards the disposing path of Dispose, so a second call does nothing.
		/// </summary>
		private bool _disposed;

		/// <summary>
		/// Stores the dependencies only; the root directory and the free-space monitor are set up
		/// later by Initialize. The storage group is cast to the internal interface, so an object
		/// that does not implement IO3EStorageGroupInternal fails here with InvalidCastException.
		/// </summary>
		public O3EDevice(IDevice underlyingDevice, IO3EStorageGroup parentStorageGroup, IO3EDiagnosticsMessageProcessor diagnosticsMessageProcessor, IFileReplicatorFactory fileReplicatorFactory)
		{
			Name = underlyingDevice.Name;
			_underlyingDevice = underlyingDevice;
			ParentStorageGroup = (IO3EStorageGroupInternal)parentStorageGroup;
			_diagnosticsMessageProcessor = diagnosticsMessageProcessor;
			_fileReplicatorFactory = fileReplicatorFactory;
		}

		/// <summary>
		/// Runs only if Dispose was not called, because Dispose suppresses finalization. The false
		/// path only logs an error and touches no managed objects.
		/// </summary>
		~O3EDevice()
		{
			Dispose(false);
		}

		/// <summary>
		/// Raised from the timer thread, with null event args, each time the device passes from not
		/// full to full.
		/// </summary>
		public event EventHandler<EventArgs> DeviceIsFull;

		public string Name { get; private set; }
		public IO3EStorageGroupInternal ParentStorageGroup { get; private set; }
		public ILockingPolicy LockingPolicy { get; private set;}
		public IO3EDirectory RootDirectory { get; private set; }

		public IO3EDiagnosticsMessageProcessor DiagnosticsMessageProcessor
		{
			get { return _diagnosticsMessageProcessor; }
		}

		/// <summary>
		/// False after DropUnderlyingDevice, UnsafeDropUnderlyingDevice or Dispose, until
		/// ReplaceUnderlyingDevice sets a new device.
		/// </summary>
		public bool UnderlyingDeviceAvailable
		{
			get { return _underlyingDevice != null; }
		}

		/// <summary>
		/// Must be called before RootDirectory is used. The locking policy is stored first, then
		/// the root directory is ensured, and only then is the timer started; its first tick runs
		/// immediately.
		/// </summary>
		public void Initialize(ILockingPolicy lockingPolicy, bool monitorDeviceFreeSpace)
		{
			LockingPolicy = lockingPolicy;

			InitializeInternal();

			if (monitorDeviceFreeSpace)
			{
				StartMonitorDeviceFreeSpace();
			}
		}

		/// <summary>
		/// Reads the device attributes once inside a diagnostics scope and copies seven fields into
		/// a new O3EDeviceInfo, so later changes on the device do not show in the returned object.
		/// </summary>
		public O3EDeviceInfo GetDeviceInfo()
		{
			ThrowIfUnderlyingDeviceIsNull();

			DeviceAttributes deviceAttributes;
			using (_diagnosticsMessageProcessor.SendCustomMessage("Getting device attributes for device '{0}'", Name))
			{
				deviceAttributes = _underlyingDevice.Attributes;
			}

			return new O3EDeviceInfo
			{
				PhysicalCapacity = deviceAttributes.PhysicalCapacity,
				PhysicalUsed = deviceAttributes.PhysicalUsed,
				LogicalUsed = deviceAttributes.LogicalUsed,
				NumberOfFiles = deviceAttributes.NumberOfFiles,
				NumberOfDirectories = deviceAttributes.NumberOfDirectories,
				FragmentSize = deviceAttributes.FragmentSize,
				BlockSize = deviceAttributes.BlockSize
			};
		}

		/// <summary>
		/// Opens through this class's IO3EFileOpener implementation, which counts the handle, then
		/// wraps the raw file together with this device. A failure is logged here and rethrown
		/// unchanged. The sibling methods below follow the same pattern and differ only in the
		/// opener call and the two boolean arguments.
		/// </summary>
		INativeO3EFileWrapper IO3EDeviceInternal.CreateFile(string fullPath)
		{
			try
			{
				return new NativeO3EFileWrapper(((IO3EFileOpener)this).CreateFile(fullPath), fullPath, false, false, this);
			}
			catch (Exception exception)
			{
				_logger.ErrorException(exception, "Failed to create file at path '{0}'", fullPath);

				throw;
			}
		}

		INativeO3EFileWrapper IO3EDeviceInternal.OpenFile(string fullPath)
		{
			try
			{
				return new NativeO3EFileWrapper(((IO3EFileOpener)this).OpenFile(fullPath), fullPath, false, false, this);
			}
			catch (Exception exception)
			{
				_logger.ErrorException(exception, "Failed to open file at path '{0}'", fullPath);

				throw;
			}
		}

		/// <summary>
		/// Only this wrapper passes true as the second boolean; the two replication variants below
		/// pass true as the first.
		/// </summary>
		INativeO3EFileWrapper IO3EDeviceInternal.OpenFileWritable(string fullPath)
		{
			try
			{
				return new NativeO3EFileWrapper(((IO3EFileOpener)this).OpenFileWritable(fullPath), fullPath, false, true, this);
			}
			catch (Exception exception)
			{
				_logger.ErrorException(exception, "Failed to open file writable at path '{0}'", fullPath);

				throw;
			}
		}
		INativeO3EFileWrapper IO3EDeviceInternal.OpenFileAsReplicationSource(string fullPath)
		{
			try
			{
				return new NativeO3EFileWrapper(((IO3EFileOpener)this).OpenFileAsReplicationSource(fullPath), fullPath, true, false, this);
			}
			catch (Exception exception)
			{
				_logger.ErrorException(exception, "Failed to open file as replication source at path '{0}'", fullPath);

				throw;
			}
		}

		INativeO3EFileWrapper IO3EDeviceInternal.OpenFileAsReplicationTarget(string fullPath)
		{
			try
			{
				return new NativeO3EFileWrapper(((IO3EFileOpener)this).OpenFileAsReplicationTarget(fullPath), fullPath, true, false, this);
			}
			catch (Exception exception)
			{
				_logger.ErrorException(exception, "Failed to open file as replication target at path '{0}'", fullPath);

				throw;
			}
		}

		/// <summary>
		/// Creation always passes true as the last boolean to the snapshot wrapper, unlike
		/// OpenSnapshotFile, which derives it from the open info.
		/// </summary>
		public INativeO3ESnapshotFileWrapper CreateSnapshotFile(string fullPath, O3ESnapshotFileOpenInfo openFileInfo)
		{
			try
			{
				return new NativeO3ESnapshotFileWrapper(((IO3EFileOpener)this).CreateSnapshotFile(fullPath, openFileInfo), fullPath, openFileInfo, false, true, this);
			}
			catch (Exception exception)
			{
				_logger.ErrorException(exception, "Failed to create snapshot file at path '{0}'", fullPath);

				throw;
			}
		}

		public INativeO3ESnapshotFileWrapper OpenSnapshotFile(string fullPath, O3ESnapshotFileOpenInfo openFileInfo)
		{
			try
			{
				var snapshotFile = ((IO3EFileOpener)this).OpenSnapshotFile(fullPath, openFileInfo);
				// True when any of CreateWritableSnapshot, Partial or OpenWritable is set. A plain
				// read-only open, with all three false, yields false.
				var mayBeWritable = openFileInfo.CreateWritableSnapshot || openFileInfo.Partial || openFileInfo.OpenWritable;
				return new NativeO3ESnapshotFileWrapper(snapshotFile, fullPath, openFileInfo, false, mayBeWritable, this);
			}
			catch (Exception exception)
			{
				_logger.ErrorException(exception, "Failed to open snapshot file at path '{0}'", fullPath);

				throw;
			}
		}

		/// <summary>
		/// Opens by SCID rather than by path; fullPath is used only for the wrapper and the error
		/// message.
		/// </summary>
		public INativeO3ESnapshotFileWrapper OpenSnapshotFile(ulong scid, string fullPath, O3ESnapshotFileOpenInfo openFileInfo)
		{
			try
			{
				var snapshotFile = ((IO3EFileOpener)this).OpenSnapshotFile(scid, openFileInfo);
				var mayBeWritable = openFileInfo.CreateWritableSnapshot || openFileInfo.Partial || openFileInfo.OpenWritable;
				return new NativeO3ESnapshotFileWrapper(snapshotFile, fullPath, openFileInfo, false, mayBeWritable, this);
			}
			catch (Exception exception)
			{
				_logger.ErrorException(exception, "Failed to open snapshot file at path '{0}' by scid '{1}'", fullPath, scid);
				throw;
			}
		}

		/// <summary>
		/// Both snapshots must belong to the same volume. The size passed on is the larger of the
		/// two file sizes; for example, a 10 GB start and a 12 GB end give 12 GB.
		/// </summary>
		public IO3EChangeSet GetChangesBetweenSnapshots(INativeO3ESnapshotFileWrapper start, INativeO3ESnapshotFileWrapper end, bool includeWritableChanges)
		{
			ThrowIfUnderlyingDeviceIsNull();

			if (start.SnapshotFileOpenInfo.VolumeId != end.SnapshotFileOpenInfo.VolumeId)
			{
				throw new InvalidOperationException("Volume IDs should be equal");
			}

			return GetChangesBetweenSnapshots(start.SnapshotFileOpenInfo.VolumeId, start.GetFile().Scid, end.GetFile().Scid, Math.Max(start.GetFile().Size, end.GetFile().Size), includeWritableChanges);
		}

		/// <summary>
		/// The native change set is opened before the wrapper is built. If the O3EChangeSet
		/// constructor throws, the change set is disposed here so it is not left open; on success,
		/// ownership moves to the returned object.
		/// </summary>
		public IO3EChangeSet GetChangesBetweenSnapshots(Guid volumeId, ulong startScid, ulong endScid, ulong size, bool includeWritableChanges)
		{
			ThrowIfUnderlyingDeviceIsNull();

			var changeSet = _underlyingDevice.OpenChangeSet(volumeId, startScid, endScid, includeWritableChanges ? StorageChangeSetFlags.IncludingWritable : StorageChangeSetFlags.None);

			try
			{
				return new O3EChangeSet(changeSet, size, startScid, endScid, includeWritableChanges);
			}
			catch
			{
				changeSet.Dispose();
				throw;
			}
		}

		/// <summary>
		/// Takes the SCID and volume from the open info and passes the three related SCIDs in
		/// parent, child, base order.
		/// </summary>
		public void SetSnapshotLinkage(O3ESnapshotFileOpenInfo openFileInfo, ulong parentScid, ulong childScid, ulong baseScid)
		{
			ThrowIfUnderlyingDeviceIsNull();

			using (_diagnosticsMessageProcessor.SendCustomMessage("Setting linkage for scid '{0}'", openFileInfo.Scid))
			{
				_underlyingDevice.SetSnapshotLinkage(openFileInfo.Scid, openFileInfo.VolumeId, parentScid, childScid, baseScid);
			}
		}

		public O3ELinkageInfo GetSnapshotLinkage(Guid volumeId, ulong scid)
		{
			ThrowIfUnderlyingDeviceIsNull();

			using (_diagnosticsMessageProcessor.SendCustomMessage("Getting linkage for scid '{0}'", scid))
			{
				return _underlyingDevice.GetSnapshotLinkage(scid, volumeId);
			}
		}

		/// <summary>
		/// With checkExistence false, no device call is made, and the directory object is returned
		/// even if the path is missing or the device is gone. Otherwise the path can be created
		/// first, and it must then resolve to a directory; if it does not, including when the path
		/// names a file, InvalidOperationException is thrown.
		/// </summary>
		public IO3EDirectory OpenDirectory(string fullPath, bool forceCreateIfDoesNotExist = false, bool checkExistence = true)
		{
			if (checkExistence)
			{
				ThrowIfUnderlyingDeviceIsNull();

				if (forceCreateIfDoesNotExist)
				{
					CreateDirectory(fullPath);
				}

				if (GetFileSystemItemType(fullPath) != FileSystemItemType.Directory)
				{
					throw new InvalidOperationException(string.Format(CultureInfo.InvariantCulture,
						"Object at path '{0}' is not a directory or does not exist", fullPath));
				}
			}

			return new O3EDirectory(fullPath, this);
		}

		/// <summary>
		/// Creates each missing level from the top down by growing a prefix one segment at a time.
		/// For example, segments AppRecoveryRoot, a and b check and create AppRecoveryRoot, then
		/// AppRecoveryRoot/a, then AppRecoveryRoot/a/b, each prefix led by the separator. Existing
		/// levels are left alone, and a level that is already a file is not replaced.
		/// </summary>
		public void CreateDirectory(string fullPath)
		{
			ThrowIfUnderlyingDeviceIsNull();

			var paths = O3EPath.Split(fullPath).ToArray();
			var stringBuilder = new StringBuilder();

			for (var i = 0; i < paths.Length; i++)
			{
				stringBuilder.Append(O3EPath.Separator);
				stringBuilder.Append(paths[i]);

				if (GetFileSystemItemType(stringBuilder.ToString()) == FileSystemItemType.None)
				{
					_underlyingDevice.MakeDirectory(stringBuilder.ToString());
				}
			}
		}

		/// <summary>
		/// Same as RenameFile; the underlying rename is used for any path.
		/// </summary>
		public void Rename(string existingFullPath, string newFullPath)
		{
			RenameFile(existingFullPath, newFullPath);
		}

		public void RenameFile(string existingFullPath, string newFullPath)
		{
			ThrowIfUnderlyingDeviceIsNull();
			_underlyingDevice.Rename(existingFullPath, newFullPath);
		}

		/// <summary>
		/// Opens with Create and Read modes. The handle count rises only after the open returns, so
		/// a failed create is logged, rethrown and never counted.
		/// </summary>
		public IFile CreateFile(string fullPath)
		{
			var fileMode = OpenModes.Create | OpenModes.Read;

			ThrowIfUnderlyingDeviceIsNull();

			try
			{
				IFile result;
				using (_diagnosticsMessageProcessor.SendMessage<CreateOperation>(OperationTypes.Create, ParentStorageGroup.ParentSession.SessionHostName, fullPath))
				{
					result = _underlyingDevice.Open(fullPath, fileMode);
				}

				IncrementOpenHandles();

				return result;
			}
			catch (Exception exception)
			{
				_logger.ErrorException(exception, "Failed to create file at path '{0}'", fullPath);

				throw;
			}
		}

		public ulong GetFileSizeByFullPath(string fullPath)
		{
			ThrowIfUnderlyingDeviceIsNull();

			using (_diagnosticsMessageProcessor.SendMessage<GetSizeOperation>(OperationTypes.GetSize, ParentStorageGroup.ParentSession.SessionHostName, fullPath))
			{
				return _underlyingDevice.GetFileSize(fullPath);
			}
		}

		public bool DirectoryExists(string fullPath)
		{
			ThrowIfUnderlyingDeviceIsNull();

			return GetFileSystemItemType(fullPath) == FileSystemItemType.Directory;
		}

		public bool FileExists(string fullPath)
		{
			ThrowIfUnderlyingDeviceIsNull();

			return GetFileSystemItemType(fullPath) == FileSystemItemType.File;
		}

		/// <summary>
		/// True when the listing has no entries at all. Any O3EException from the listing,
		/// including not-found, reaches the caller.
		/// </summary>
		public bool IsDirectoryEmpty(string fullPath)
		{
			ThrowIfUnderlyingDeviceIsNull();

			return !_underlyingDevice.DirectoryEntriesV2(fullPath).Any();
		}

		/// <summary>
		/// Opens in Sharing mode only.
		/// </summary>
		public IFile OpenFileAsReplicationSource(string fullPath)
		{
			ThrowIfUnderlyingDeviceIsNull();

			const OpenModes openMode = OpenModes.Sharing;

			IFile result;

			using (_diagnosticsMessageProcessor.SendMessage<OpenOperation>(OperationTypes.Replicate, ParentStorageGroup.ParentSession.SessionHostName, fullPath))
			{
				result = _underlyingDevice.Open(fullPath, openMode);
			}

			IncrementOpenHandles();

			return result;
		}

		/// <summary>
		/// Opens in Fragment mode and adds Truncate when the file already exists, so an existing
		/// target is opened truncated.
		/// </summary>
		public IFile OpenFileAsReplicationTarget(string fullPath)
		{
			ThrowIfUnderlyingDeviceIsNull();

			var fileMode = OpenModes.Fragment;

			if (FileExists(fullPath))
			{
				fileMode |= OpenModes.Truncate;
			}

			IFile result;
			using (_diagnosticsMessageProcessor.SendMessage<OpenOperation>(OperationTypes.Replicate, ParentStorageGroup.ParentSession.SessionHostName, fullPath))
			{
				result = _underlyingDevice.Open(fullPath, fileMode);
			}

			IncrementOpenHandles();

			return result;
		}

		/// <summary>
		/// A missing file is only logged as an error. The open is still attempted in Read mode, and
		/// its failure reaches the caller; a success is counted and traced.
		/// </summary>
		IFile IO3EFileOpener.OpenFile(string fullPath)
		{
			ThrowIfUnderlyingDeviceIsNull();

			if (!FileExists(fullPath))
			{
				_logger.Error("We are going to open non-existing file '{0}'. We will get an exception now", fullPath);
			}

			IFile result;
			using (_diagnosticsMessageProcessor.SendMessage<OpenOperation>(OperationTypes.Open, ParentStorageGroup.ParentSession.SessionHostName, fullPath))
			{
				result = _underlyingDevice.Open(fullPath, OpenModes.Read);
			}

			IncrementOpenHandles();
			_logger.Trace("Opened O3E file '{0}' for reading", fullPath);

			return result;
		}

		/// <summary>
		/// Opens in ReadWrite mode, with no existence check.
		/// </summary>
		public IFile OpenFileWritable(string fullPath)
		{
			ThrowIfUnderlyingDeviceIsNull();

			IFile result;
			using (_diagnosticsMessageProcessor.SendMessage<OpenOperation>(OperationTypes.OpenWritable, ParentStorageGroup.ParentSession.SessionHostName, fullPath))
			{
				result = _underlyingDevice.Open(fullPath, OpenModes.ReadWrite);
			}

			IncrementOpenHandles();
			_logger.Trace("Opened O3E file '{0}' for writing", fullPath);

			return result;
		}

		/// <summary>
		/// The mode is chosen by precedence: Partial gives Write|Partial, otherwise
		/// OpenWritableSnapshot gives WritableSnapshot, otherwise Write. The rollback path ignores
		/// that mode and builds the file from RollbackImageScid instead.
		/// </summary>
		ISnapshotFile IO3EFileOpener.CreateSnapshotFile(string fullPath, O3ESnapshotFileOpenInfo openFileInfo)
		{
			ThrowIfUnderlyingDeviceIsNull();

			var openMode = openFileInfo.Partial ?
				StorageOpenModes.Write | StorageOpenModes.Partial
				: openFileInfo.OpenWritableSnapshot ? StorageOpenModes.WritableSnapshot
				: StorageOpenModes.Write;

			var operationType = openFileInfo.CreateAfterRollback ? OperationTypes.CreateAfterRollback : OperationTypes.CreateSnapshot;

			try
			{
				ISnapshotFile result;

				if (openFileInfo.CreateAfterRollback)
				{
					// Adapts the caller's one-argument callback to the two-argument native
					// signature by dropping the pointer. When no callback was given, null is
					// passed on with a zero context.
					StorageLayerApiTypes.RofsStorageRollbackCallback callbackTranslator = null;

					if (openFileInfo.Callback != null)
					{
						callbackTranslator = (status, ptr) =>
						{
							openFileInfo.Callback(status);
						};
					}

					using (_diagnosticsMessageProcessor.SendMessage<CreateOperation>(operationType, ParentStorageGroup.ParentSession.SessionHostName, fullPath))
					{
						result = _underlyingDevice.CreateSnapshotFileAfterRollback(fullPath, openFileInfo.VolumeId, openFileInfo.RollbackImageScid, callbackTranslator, IntPtr.Zero);
					}
				}
				else
				{
					using (_diagnosticsMessageProcessor.SendMessage<CreateOperation>(operationType, ParentStorageGroup.ParentSession.SessionHostName, fullPath))
					{
						result = _underlyingDevice.OpenSnapshotFile(fullPath, openFileInfo.VolumeId, openFileInfo.ImageType, openMode, openFileInfo.Size, openFileInfo.BlockSize);
					}
				}

				IncrementOpenHandles();

				return result;
			}
			catch (Exception exception)
			{
				_logger.ErrorException(exception, "Failed to create snapshot file at path '{0}' of type '{1}' after rollback '{2}' special writable snapshot '{3}'", fullPath, openFileInfo.ImageType, openFileInfo.CreateAfterRollback, openFileInfo.OpenWritableSnapshot);

				throw;
			}
		}

		/// <summary>
		/// The open mode and the diagnostic operation type both come from GetInternalOpenFlags.
		/// </summary>
		ISnapshotFile IO3EFileOpener.OpenSnapshotFile(string fullPath, O3ESnapshotFileOpenInfo openFileInfo)
		{
			GetInternalOpenFlags(openFileInfo, out var openMode, out var operationType);

			try
			{
				ISnapshotFile result;
				using (_diagnosticsMessageProcessor.SendMessage<OpenOperation>(operationType, ParentStorageGroup.ParentSession.SessionHostName, fullPath))
				{
					result = _underlyingDevice.OpenSnapshotFile(fullPath, openFileInfo.VolumeId, openFileInfo.ImageType, openMode, openFileInfo.Size, openFileInfo.BlockSize);
				}

				IncrementOpenHandles();

				return result;
			}
			catch (Exception exception)
			{
				_logger.ErrorException(exception, "Failed to open read-only snapshot file at path '{0}' of type '{1}' after rollback '{2}' special writable snapshot '{3}' partial '{4}'", fullPath, openFileInfo.ImageType, openFileInfo.CreateAfterRollback, openFileInfo.OpenWritableSnapshot, openFileInfo.Partial);

				throw;
			}
		}

		/// <summary>
		/// Same as the path-based open, but the snapshot is addressed by SCID and the diagnostics
		/// message is keyed by that SCID.
		/// </summary>
		ISnapshotFile IO3EFileOpener.OpenSnapshotFile(ulong scid, O3ESnapshotFileOpenInfo openFileInfo)
		{
			GetInternalOpenFlags(openFileInfo, out var openMode, out var operationType);

			try
			{
				ISnapshotFile result;
				using (_diagnosticsMessageProcessor.SendMessage<OpenOperation>(ParentStorageGroup.ParentSession.SessionHostName, scid, operationType))
				{
					result = _underlyingDevice.OpenSnapshotFile(scid, openFileInfo.VolumeId, openFileInfo.ImageType, openMode, openFileInfo.Size, openFileInfo.BlockSize);
				}

				IncrementOpenHandles();

				return result;
			}
			catch (Exception exception)
			{
				_logger.ErrorException(exception, "Failed to open read-only snapshot file with SCID '{0}' of type '{1}' after rollback '{2}' special writable snapshot '{3}' partial '{4}'", scid, openFileInfo.ImageType, openFileInfo.CreateAfterRollback, openFileInfo.OpenWritableSnapshot, openFileInfo.Partial);

				throw;
			}
		}

		/// <summary>
		/// Replication-source opens always use Read, whatever flags the open info carries. The path
		/// and SCID variants differ only in how the file is addressed.
		/// </summary>
		ISnapshotFile IO3EFileOpener.OpenSnapshotFileAsReplicationSource(string fullPath, O3ESnapshotFileOpenInfo openFileInfo)
		{
			ThrowIfUnderlyingDeviceIsNull();

			const StorageOpenModes openMode = StorageOpenModes.Read;

			ISnapshotFile result;
			using (_diagnosticsMessageProcessor.SendMessage<OpenOperation>(OperationTypes.Replicate, ParentStorageGroup.ParentSession.SessionHostName, fullPath))
			{
				result = _underlyingDevice.OpenSnapshotFile(fullPath, openFileInfo.VolumeId, openFileInfo.ImageType, openMode, openFileInfo.Size, openFileInfo.BlockSize);
			}

			IncrementOpenHandles();

			return result;
		}

		ISnapshotFile IO3EFileOpener.OpenSnapshotFileAsReplicationSource(ulong scid, O3ESnapshotFileOpenInfo openFileInfo)
		{
			ThrowIfUnderlyingDeviceIsNull();

			const StorageOpenModes openMode = StorageOpenModes.Read;

			ISnapshotFile result;
			using (_diagnosticsMessageProcessor.SendMessage<OpenOperation>(ParentStorageGroup.ParentSession.SessionHostName, scid, OperationTypes.Replicate))
			{
				result = _underlyingDevice.OpenSnapshotFile(scid, openFileInfo.VolumeId, openFileInfo.ImageType, openMode, openFileInfo.Size, openFileInfo.BlockSize);
			}

			IncrementOpenHandles();

			return result;
		}

		/// <summary>
		/// Path-based replication targets open with Write, whereas the SCID-based variant below
		/// uses RawWrite.
		/// </summary>
		ISnapshotFile IO3EFileOpener.OpenSnapshotFileAsReplicationTarget(string fullPath, O3ESnapshotFileOpenInfo openFileInfo)
		{
			ThrowIfUnderlyingDeviceIsNull();

			const StorageOpenModes openMode = StorageOpenModes.Write;

			ISnapshotFile result;
			using (_diagnosticsMessageProcessor.SendMessage<OpenOperation>(OperationTypes.Replicate, ParentStorageGroup.ParentSession.SessionHostName, fullPath))
			{
				result = _underlyingDevice.OpenSnapshotFile(fullPath, openFileInfo.VolumeId, openFileInfo.ImageType, openMode, openFileInfo.Size, openFileInfo.BlockSize);
			}

			IncrementOpenHandles();

			return result;
		}

		ISnapshotFile IO3EFileOpener.OpenSnapshotFileAsReplicationTarget(ulong scid, O3ESnapshotFileOpenInfo openFileInfo)
		{
			ThrowIfUnderlyingDeviceIsNull();

			const StorageOpenModes openMode = StorageOpenModes.RawWrite;

			ISnapshotFile result;
			using (_diagnosticsMessageProcessor.SendMessage<OpenOperation>(ParentStorageGroup.ParentSession.SessionHostName, scid, OperationTypes.Replicate))
			{
				result = _underlyingDevice.OpenSnapshotFile(scid, openFileInfo.VolumeId, openFileInfo.ImageType, openMode, openFileInfo.Size, openFileInfo.BlockSize);
			}

			IncrementOpenHandles();

			return result;
		}

		/// <summary>
		/// The decrement sits in finally, so the count drops even when disposing the file throws.
		/// Each file returned by the open methods is meant to pass through here exactly once.
		/// </summary>
		public void CloseFile(IFile file, string fullPath)
		{
			try
			{
				file.Dispose();
				_logger.Trace("Closed O3E file '{0}'", fullPath);
			}
			finally
			{
				DecrementOpenHandles();
			}
		}

		/// <summary>
		/// Erasing a directory that no longer exists is ignored through DeleteFileSystemEntrySafe.
		/// </summary>
		public void DeleteDirectory(string fullPath)
		{
			ThrowIfUnderlyingDeviceIsNull();

			DeleteFileSystemEntrySafe(() => { _underlyingDevice.EraseDirectory(fullPath); });
		}

		/// <summary>
		/// Unlinks the file inside a diagnostics scope. NotFound is swallowed, so deleting an
		/// absent file does nothing.
		/// </summary>
		public void DeleteFile(string fullPath)
		{
			ThrowIfUnderlyingDeviceIsNull();

			using (_diagnosticsMessageProcessor.SendMessage<OpenOperation>(OperationTypes.Delete, ParentStorageGroup.ParentSession.SessionHostName, fullPath))
			{
				DeleteFileSystemEntrySafe(() => { _underlyingDevice.Unlink(fullPath); });
			}
		}

		/// <summary>
		/// Expires the snapshot range from startScid to endScid for the volume. A GCHandle to a
		/// fresh object is passed as the native context pointer, and the completion callback logs
		/// the status and then frees that handle.
		/// </summary>
		public void DeleteSnapshotFiles(Guid volumeId, ulong startScid, ulong endScid)
		{
			_logger.Info("Expire method was called on snapshot for volume {0} with start scid {1} and end scid {2}", volumeId, startScid, endScid);
			ThrowIfUnderlyingDeviceIsNull();

			// Explicitly create object to represent the context to avoid calling GCHandle.Alloc(null) on each call
			var context = new object();
			var handle = GCHandle.Alloc(context);

			using (_diagnosticsMessageProcessor.SendMessage<DeleteOperation>(ParentStorageGroup.ParentSession.SessionHostName, startScid, OperationTypes.Delete))
			{
				DeleteFileSystemEntrySafe(() => _underlyingDevice.DeleteSnapshotFiles(volumeId, startScid, endScid, (status, ptr) =>
				{
					_logger.Info("Expire method finished on snapshot for volume {0} with start scid {1} and end scid {2}, status {3}", volumeId, startScid, endScid, status.Status);
					handle.Free();
				}, GCHandle.ToIntPtr(handle)));
			}
		}

		/// <summary>
		/// Same as the overload above, except that the caller's callback receives the status before
		/// the handle is freed.
		/// </summary>
		public void DeleteSnapshotFiles(Guid volumeId, ulong startScid, ulong endScid, Action<StorageLayerApiTypes.RofsStorageExpireStatus> callback)
		{
			_logger.Info("Expire method was called on snapshot for volume {0} with start scid {1} and end scid {2}", volumeId, startScid, endScid);
			ThrowIfUnderlyingDeviceIsNull();

			// Explicitly create object to represent the context to avoid calling GCHandle.Alloc(null) on each call
			var context = new object();
			var handle = GCHandle.Alloc(context);

			using (_diagnosticsMessageProcessor.SendMessage<DeleteOperation>(ParentStorageGroup.ParentSession.SessionHostName, startScid, OperationTypes.Delete))
			{
				DeleteFileSystemEntrySafe(() => _underlyingDevice.DeleteSnapshotFiles(volumeId, startScid, endScid, (status, ptr) =>
				{
					_logger.Info("Expire method finished on snapshot for volume {0} with start scid {1} and end scid {2}, status {3}", volumeId, startScid, endScid, status.Status);
					callback(status);
					handle.Free();
				}, GCHandle.ToIntPtr(handle)));
			}
		}

		/// <summary>
		/// Passes straight to the device, with no availability check.
		/// </summary>
		public ulong PathToScid(string path)
		{
			return _underlyingDevice.PathToScid(path);
		}

		/// <summary>
		/// Keeps only directory entries, then removes names that differ only in case; for example,
		/// 'Logs' and 'LOGS' yield one name, the first seen. A NotFound listing yields an empty
		/// sequence.
		/// </summary>
		public IEnumerable<string> GetSubdirectoriesInDirectory(string fullPath)
		{
			ThrowIfUnderlyingDeviceIsNull();

			return GetDirectoryEntriesSafe(() => _underlyingDevice.DirectoryEntriesV2(fullPath)
				.Where(d => d.EntryType == DirectoryEntryType.Directory)
				.Select(x => x.Name)
				.Distinct(new CaseInsensitiveStringEqualityComparer()));
		}

		/// <summary>
		/// Same as GetSubdirectoriesInDirectory, but keeps file entries.
		/// </summary>
		public IEnumerable<string> GetFilesInDirectory(string fullPath)
		{
			ThrowIfUnderlyingDeviceIsNull();

			return GetDirectoryEntriesSafe(() => _underlyingDevice.DirectoryEntriesV2(fullPath)
				.Where(d => d.EntryType == DirectoryEntryType.File)
				.Select(x => x.Name)
				.Distinct(new CaseInsensitiveStringEqualityComparer()));
		}

		/// <summary>
		/// Returns all entries unfiltered, without the NotFound handling of the two methods above.
		/// </summary>
		public IEnumerable<DirectoryEntry> GetDirectoryEntries(string fullPath)
		{
			return _underlyingDevice.DirectoryEntriesV2(fullPath);
		}

		public void ForEachDirectoryEntry(string fullPath, DirectoryScanActionV2 scanAction)
		{
			_underlyingDevice.ForEachFileInDirectory(fullPath, scanAction);
		}

		/// <summary>
		/// Starts a native replication, then blocks in a one-second polling loop until the callback
		/// signals completion or cancellation is requested, reporting progress from
		/// CopiedBytesCount in the meantime. The callback writes finalStatus, which is read after
		/// the loop. A non-OK final status is thrown as O3EException before cancellation is
		/// checked.
		/// </summary>
		public void ReplicateToFile(INativeO3EFileWrapper source, INativeO3EFileWrapper target, ulong sourceOffset, ulong targetOffset, ulong length, Action<ulong> progressCallback, CancellationToken cancellationToken,
			DirectReplicationTerminationBundle terminationBundle)
		{
			var finalStatus = ErrorCode.OK;

			using (var replicator = _fileReplicatorFactory.StartReplication(source.GetFile(), target.GetFile(), sourceOffset, targetOffset, length,
								(copied, status) =>
								{
									// The callback ignores Cancelled statuses. Any other status is
									// recorded as the final status, reported as progress when OK,
									// and signals completion.
									if (status != ErrorCode.Cancelled)
									{
										if (cancellationToken.IsCancellationRequested)
										{
											terminationBundle.ReplicationTerminationCompleted.Set();
										}

										if (status == ErrorCode.OK && progressCallback != null)
										{
											progressCallback(copied);
										}

										finalStatus = status;

										//Replication has completed
										terminationBundle.ReplicationTerminationCompleted.Set();
									}
								}, ParentStorageGroup.ParentSession.Library.Api.UnsafeNativeHandle))
			{
				// Each pass does one of three things: on a cancellation request it stops the
				// replication and waits for completion; otherwise it waits up to one second for
				// completion; otherwise it polls progress.
				while (true)
				{
					//Request stop
					if (cancellationToken.IsCancellationRequested)
					{

						// If RequestStop itself throws, the bundle's termination-requested event
						// is set instead, and the wait below still follows.
						try
						{
							replicator.RequestStop();
						}
						catch (Exception)
						{
							//We can't really do anything here so let's just signal that Replicate To File was finished
							terminationBundle.ReplicationTerminationRequested.Set();
						}

						//Let's wait until the replication is completed
						terminationBundle.ReplicationTerminationCompleted.WaitOne();

						break;
					}

					//Replication has completed
					if (terminationBundle.ReplicationTerminationCompleted.WaitOne(TimeSpan.FromSeconds(1)))
					{
						break;
					}

					if (progressCallback != null)
					{
						try
						{
							var progressUpdate = replicator.CopiedBytesCount;
							_logger.Trace("Progress callback called with '{0}' bytes replicated", progressUpdate);
							progressCallback(progressUpdate);
						}
						catch (O3EException exception)
						{
							// NotFound while reading the copied count is ignored, and polling
							// continues. Any other O3E error stops the replication, waits for
							// completion and rethrows.
							if (exception.ErrorCode != ErrorCode.NotFound)
							{
								try
								{
									replicator.RequestStop();
								}
								catch (Exception)
								{
									//We can't really do anything here so let's just signal that Replicate To File was finished
									terminationBundle.ReplicationTerminationRequested.Set();
								}

								//Let's wait until the replication is completed
								terminationBundle.ReplicationTerminationCompleted.WaitOne();
								throw;
							}
						}
						catch (Exception)
						{
							// Non-O3E errors from the progress read also stop the replication and
							// wait for completion, but they are not rethrown, and the loop goes
							// on.
							try
							{
								replicator.RequestStop();
							}
							catch (Exception)
							{
								//We can't really do anything here so let's just signal that Replicate To File was finished
								terminationBundle.ReplicationTerminationRequested.Set();
							}

							//Let's wait until the replication is completed
							terminationBundle.ReplicationTerminationCompleted.WaitOne();
						}
					}
				}

				if (finalStatus != ErrorCode.OK)
				{
					throw new O3EException(finalStatus, "FileReplicator.Start");
				}

				// Reached after the loop with an OK status. If cancellation was requested, the
				// replicator is asked to stop again and OperationCanceledException reports the
				// length and both paths.
				if (cancellationToken.IsCancellationRequested)
				{
					replicator.RequestStop();
					//Let's wait until the replication has completed status
					terminationBundle.ReplicationTerminationCompleted.WaitOne();
					throw new OperationCanceledException(string.Format(CultureInfo.InvariantCulture, "Replication of '{0}' bytes from '{1}' to '{2}' has been cancelled", length, source.FullPath, target.FullPath));
				}
			}
		}

		public void MergeToFile(INativeO3EFileWrapper source, INativeO3EFileWrapper target, ulong sourceOffset, ulong targetOffset, ulong length, CancellationToken cancellationToken)
		{
			MergeToFile(source, target, sourceOffset, targetOffset, length, null, cancellationToken);
		}

		/// <summary>
		/// When both wrappers have equal hash codes, both handles come from the source's writable
		/// file; otherwise the source is read and the target is taken writable. The include runs on
		/// a long-running task while this thread blocks on it.
		/// </summary>
		public void MergeToFile(INativeO3EFileWrapper source, INativeO3EFileWrapper target, ulong sourceOffset, ulong targetOffset, ulong length, Action<ulong> progressCallback, CancellationToken cancellationToken)
		{
			ThrowIfUnderlyingDeviceIsNull();

			IFile sourceHandle;
			IFile targetHandle;

			if (source.GetHashCode() == target.GetHashCode())
			{
				sourceHandle = source.GetWritableFile();
				targetHandle = source.GetWritableFile();
			}
			else
			{
				sourceHandle = source.GetFile();
				targetHandle = target.GetWritableFile();
			}

			var task = Task.Factory.StartNew(() =>
			{
				using (var finishedEvent = new AutoResetEvent(false))
				using (var cancelledEvent = new AutoResetEvent(false))
				{
					var finalStatus = ErrorCode.OK;

					// The callback sets cancelledEvent when the token is cancelled and reports
					// progress for OK or Cancelled statuses. For any non-Cancelled status it
					// records the status and sets finishedEvent.
					using (var replicator = _fileReplicatorFactory.IncludeImage(sourceHandle, targetHandle,
						sourceOffset, targetOffset, length,
						(copied, status) =>
						{
							if (cancellationToken.IsCancellationRequested)
							{
								cancelledEvent.Set();
							}

							if ((status == ErrorCode.Cancelled || status == ErrorCode.OK))
							{
								if (progressCallback != null)
								{
									progressCallback(copied);
								}
							}

							if (status != ErrorCode.Cancelled)
							{
								finalStatus = status;
								finishedEvent.Set();
							}
						}, ParentStorageGroup.ParentSession.Library.Api.UnsafeNativeHandle))

					{
						// Index 0 is finishedEvent and index 1 is cancelledEvent. When neither is
						// set within one second, WaitAny returns WaitHandle.WaitTimeout, which
						// keeps the loop going.
						var handles = new WaitHandle[] { finishedEvent, cancelledEvent };

						int waitResult;
						do
						{
							waitResult = WaitHandle.WaitAny(handles, TimeSpan.FromSeconds(1));

							// On cancellation, the stop is requested and the wait for
							// finishedEvent has no timeout. The loop therefore ends only after the
							// replicator reports a non-Cancelled status.
							if (waitResult == Array.IndexOf(handles, cancelledEvent) || cancellationToken.IsCancellationRequested)
							{
								replicator.RequestStop();
								finishedEvent.WaitOne(Timeout.Infinite);
								break;
							}
						} while (waitResult != Array.IndexOf(handles, finishedEvent));

						// The status check comes first, so a failed include throws O3EException
						// even when cancellation was also requested.
						if (finalStatus != ErrorCode.OK)
						{
							throw new O3EException(finalStatus, "FileReplicator.IncludeImage");
						}

						if (cancellationToken.IsCancellationRequested)
						{
							replicator.RequestStop();
							throw new OperationCanceledException(string.Format(CultureInfo.InvariantCulture,
								"Include file of '{0}' bytes has been cancelled", length));
						}
					}
				}
			}, cancellationToken, TaskCreationOptions.LongRunning, TaskScheduler.Default);

			// Logs the task's exception only when the task faulted after cancellation was
			// requested.
			task.ContinueWith(x =>
			{
				if (cancellationToken.IsCancellationRequested && x.IsFaulted)
				{
					_logger.ErrorException(x.Exception, "Cancelled include operation has failed");
				}
			}, TaskContinuationOptions.OnlyOnFaulted);

			// Waiting with the token can throw OperationCanceledException as soon as the token is
			// cancelled, even while the task is still finishing. Faults from the task surface here
			// as AggregateException.
			task.Wait(cancellationToken);
		}

		/// <summary>
		/// Throws an IO O3EException while the monitor considers the device full; it never queries
		/// the device itself.
		/// </summary>
		public void CheckForFreeSpace()
		{
			if (_deviceIsFull)
			{
				throw new O3EException(string.Format(CultureInfo.InvariantCulture, O3EImplementationLocalization.NoSpace), ErrorCode.IO, "CheckForFreeSpace");
			}
		}

		/// <summary>
		/// If any handle is still open, throws ErrorCode.Stopped with the device's dependent traces
		/// and leaves the device in place. Otherwise it disposes and clears the device.
		/// </summary>
		public void UnsafeDropUnderlyingDevice()
		{
			ThrowIfLeftoverHandles();

			if (_underlyingDevice != null)
			{
				_underlyingDevice.Dispose();
				_underlyingDevice = null;
			}
		}

		/// <summary>
		/// Logs leftover handles instead of throwing, and always disposes and clears the device;
		/// calling it again does nothing further.
		/// </summary>
		public void DropUnderlyingDevice()
		{
			WarnAboutLeftoverHandles();

			if (_underlyingDevice != null)
			{
				_underlyingDevice.Dispose();
				_underlyingDevice = null;
			}
		}

		/// <summary>
		/// Disposes the current device, if any, and switches to the new device and storage group.
		/// The open-handle count and RootDirectory are kept as they are.
		/// </summary>
		public void ReplaceUnderlyingDevice(IDevice underlyingDevice, IO3EStorageGroup storageGroup)
		{
			if (_underlyingDevice != null)
			{
				_underlyingDevice.Dispose();
			}

			_underlyingDevice = underlyingDevice;
			ParentStorageGroup = (IO3EStorageGroupInternal)storageGroup;
		}

		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}

		/// <summary>
		/// The disposing path runs once: it logs leftover handles, disposes the device, then
		/// disposes the timer and waits on the reset event until any running timer callback has
		/// finished. The finalizer path only logs.
		/// </summary>
		private void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (!_disposed)
				{
					WarnAboutLeftoverHandles();

					if (_underlyingDevice != null)
					{
						_underlyingDevice.Dispose();
						_underlyingDevice = null;
					}

					if (_timer != null)
					{
						using (var resetEvent = new ManualResetEvent(false))
						{
							_timer.Dispose(resetEvent);
							_timer = null;

							resetEvent.WaitOne();
						}
					}

					_disposed = true;
				}
			}
			else
			{
				var template = "O3E device '{0}' is being finalized however it should be disposed, stack: {1}";
				_logger.Error(template, Name, String.Empty);
			}
		}

		/// <summary>
		/// For example, two open handles with a live device give a message with count 2 and the
		/// device's dependent traces separated by blank lines; with no device, the trace part is
		/// empty.
		/// </summary>
		private void ThrowIfLeftoverHandles()
		{
			if (_openHandles > 0)
			{
				var leftoverTraces = _underlyingDevice != null
					? string.Join(Environment.NewLine + Environment.NewLine, _underlyingDevice.DependentTraces)
					: string.Empty;

				var template = "Not all O3E file handles have been close before closing parent device. " +
								"Still open handles: '{0}'. This should never happen! Dependent traces: {1}{2}";

				throw new O3EException(ErrorCode.Stopped, string.Format(CultureInfo.InvariantCulture, template, _openHandles, leftoverTraces, Environment.NewLine));
			}
		}

		private void WarnAboutLeftoverHandles()
		{
			// we cannot to throw an exception here as a basic action for the wrong status of app 
			// so we need to log an exception for investigation and try to close device without exception 
			if (_openHandles <= 0) return;
			const string Template = "Not all O3E file handles have been close before closing parent device. Still open handles: '{0}'. This should never happen!";
			_logger.Error(Template, _openHandles);
		}

		/// <summary>
		/// Lists the entries directly under the root and creates AppRecoveryRoot if no entry
		/// matches it ignoring case. RootDirectory always points at Root plus AppRecoveryRoot.
		/// </summary>
		private void InitializeInternal()
		{
			var rootSubDirectories = _underlyingDevice.DirectoryEntries(Root).ToArray();

			// More than one entry only triggers a warning; initialization continues.
			if (rootSubDirectories.Count() > 1)
				_logger.Warn("Device '{0}' has more than one root directory which is very strange", Name);

			var missingRootDirectory = rootSubDirectories.All(d => string.Compare(d, RootDirectoryName, StringComparison.OrdinalIgnoreCase) != 0);

			if (missingRootDirectory)
			{
				_underlyingDevice.MakeDirectory(Root + RootDirectoryName);
			}

			RootDirectory = new O3EDirectory(Root + RootDirectoryName, this);
		}

		/// <summary>
		/// Trims the path and treats the root as a directory without asking the device. Otherwise
		/// it maps the path entry's type; any O3EException, such as a missing path, gives None, as
		/// does an entry that is neither file nor directory.
		/// </summary>
		private FileSystemItemType GetFileSystemItemType(string fullPath)
		{
			ThrowIfUnderlyingDeviceIsNull();

			fullPath = fullPath.Trim();

			if (fullPath == Root)
			{
				return FileSystemItemType.Directory;
			}

			FileSystemItemType fileSystemItemType;

			try
			{
				var entry = _underlyingDevice.GetPathEntry(fullPath);
				fileSystemItemType = entry.EntryType == DirectoryEntryType.File ?
					FileSystemItemType.File :
					entry.EntryType == DirectoryEntryType.Directory ?
						FileSystemItemType.Directory :
						FileSystemItemType.None;
			}
			catch (O3EException)
			{
				fileSystemItemType = FileSystemItemType.None;
			}

			return fileSystemItemType;
		}

		/// <summary>
		/// Atomic, so concurrent opens and closes keep an exact count.
		/// </summary>
		private void IncrementOpenHandles()
		{
			var currentHandles = Interlocked.Increment(ref _openHandles);

			_logger.Trace("Currently open handles: '{0}'", currentHandles);
		}

		private void DecrementOpenHandles()
		{
			var currentHandles = Interlocked.Decrement(ref _openHandles);

			_logger.Trace("Currently open handles: '{0}'", currentHandles);
		}

		/// <summary>
		/// Fires at once and then every 30 seconds on a thread-pool thread. If a tick arrives while
		/// the previous check is still running, the compare-exchange fails and that tick only logs
		/// a warning.
		/// </summary>
		private void StartMonitorDeviceFreeSpace()
		{
			_timer = new Timer(obj =>
			{
				if (Interlocked.CompareExchange(ref _observationIsInProgress, 1, 0) == 0)
				{
					CheckRepositoryFreeSpace();
					Interlocked.Exchange(ref _observationIsInProgress, 0);
				}
				else
				{
					_logger.Warn("Previous device free space check iteration is still running");
				}
			}, null, TimeSpan.Zero, TimeSpan.FromSeconds(30));
		}

		/// <summary>
		/// Free space is capacity minus physical use; for example, 10 GiB capacity with 9.75 GiB
		/// used leaves 0.25 GiB, which is below 512 MiB, so the device is marked full. The event
		/// fires only on that transition. Once free space is back to 512 MiB or more the flag is
		/// cleared, so a later drop raises the event again. Exceptions are only traced.
		/// </summary>
		private void CheckRepositoryFreeSpace()
		{
			try // we are not supposed to fail on the background operations
			{
				var attributes = _underlyingDevice.Attributes;
				var freeSpace = attributes.PhysicalCapacity - attributes.PhysicalUsed;
				
				if (freeSpace < MinimalFreeSpace)
				{
					if (!_deviceIsFull)
					{
						_deviceIsFull = true;

						if (DeviceIsFull != null)
						{
							DeviceIsFull(this, null);
						}
					}
				}
				else
				{
					_deviceIsFull = false;
				}
			}
			catch (Exception exception)
			{
				_logger.TraceException(exception, "Exception during refreshing device free space");
			}
		}

		/// <summary>
		/// Only NotFound becomes an empty array; other O3E errors are rethrown.
		/// </summary>
		private static IEnumerable<string> GetDirectoryEntriesSafe(Func<IEnumerable<string>> getDirEntriesFunction)
		{
			try
			{
				return getDirEntriesFunction();
			}
			catch (O3EException exception)
			{
				if (exception.ErrorCode == ErrorCode.NotFound)
				{
					return new string[0];
				}

				throw;
			}
		}

		/// <summary>
		/// Makes deletions repeatable: NotFound is swallowed, while other O3E errors propagate.
		/// </summary>
		private static void DeleteFileSystemEntrySafe(Action deleteAction)
		{
			try
			{
				deleteAction();
			}
			catch (O3EException exception)
			{
				if (exception.ErrorCode != ErrorCode.NotFound)
				{
					throw;
				}

				// Otherwise just ignore it, as we are deleting it anyway
			}
		}

		private void ThrowIfUnderlyingDeviceIsNull()
		{
			if (_underlyingDevice == null)
			{
				throw new InvalidOperationException(O3EImplementationLocalization.DeviceNullError);
			}
		}

		/// <summary>
		/// Defaults to Read with the OpenSnapshot operation. The flags are tested in the order
		/// Partial, OpenWritableSnapshot, CreateWritableSnapshot, OpenWritable, and the first match
		/// wins. For example, Partial with OpenWritable gives Read|Partial|RawWrite, while
		/// OpenWritableSnapshot with OpenWritable gives Special.
		/// </summary>
		private static void GetInternalOpenFlags(O3ESnapshotFileOpenInfo openFileInfo, out StorageOpenModes openMode, out OperationTypes operationType)
		{
			openMode = StorageOpenModes.Read;
			operationType = OperationTypes.OpenSnapshot;

			if (openFileInfo.Partial)
			{
				openMode = StorageOpenModes.Read | StorageOpenModes.Partial;
				if (openFileInfo.OpenWritable)
				{
					openMode |= StorageOpenModes.RawWrite;
				}

				operationType = OperationTypes.OpenWritable;
				return;
			}

			if (openFileInfo.OpenWritableSnapshot)
			{
				openMode = StorageOpenModes.Special;
				operationType = OperationTypes.OpenSnapshot;
				return;
			}

			if (openFileInfo.CreateWritableSnapshot)
			{
				openMode = StorageOpenModes.WritableSnapshot;
				operationType = OperationTypes.OpenWritable;
				return;
			}

			if (openFileInfo.OpenWritable)
			{
				openMode = StorageOpenModes.RawWrite;
				operationType = OperationTypes.OpenWritable;
			}
		}

		/// <summary>
		/// Used to remove duplicate names from directory listings regardless of case.
		/// </summary>
		private class CaseInsensitiveStringEqualityComparer : IEqualityComparer<string>
		{
			public bool Equals(string x, string y)
			{
				return string.Compare(x, y, StringComparison.OrdinalIgnoreCase) == 0;
			}

			public int GetHashCode(string obj)
			{
				// Hashes the invariant upper-case form, so names that are equal under
				// OrdinalIgnoreCase, such as 'data' and 'DATA', share a hash.
				return obj.ToUpperInvariant().GetHashCode();
			}
		}

		/// <summary>
		/// None stands for a missing path, an O3E error during lookup, or an entry that is neither
		/// a file nor a directory.
		/// </summary>
		private enum FileSystemItemType
		{
			None,
			File,
			Directory
		}
	}
}
