/*
 * Opens a session, a storage group and a device on a storage server from the connection
 * parameters, then creates snapshot files on that device and wraps each in a data writer for a
 * volume transfer. The constructor opens the three handles in order, and on failure it disposes
 * whichever were created before rethrowing. CreateDataWriter keeps the latest snapshot data file
 * in a field, so CleanupFailedTransfer can delete it and Dispose can release it.
 */
using System;
using Replay.Agent.Contracts.Transfer;
using Replay.Logging;
using Replay.Common.O3E.Phantom.Contracts;
using Replay.Common.O3E.Phantom.Contracts.Internal.LockingPolicy;
using Replay.Common.O3E.Phantom.Contracts.Storage;
using Replay.Common.O3E.Phantom.Implementation;
using Replay.Common.O3E.Phantom.Implementation.Internal;
using O3EFileSystem = Replay.Common.O3E.Phantom.Contracts.O3EFileSystem;

namespace Replay.Agent.Implementation.Transfer
{
    public sealed class O3EConnection : IO3EConnection
    {
        private static readonly ILogger _logger = LoggerFactory.Instance.GetCurrentClassLogger();

        private readonly IO3ESession _session;
        private readonly IO3EStorageGroupInternal _storageGroup;
        private readonly IO3EDeviceInternal _device;

        private IO3ESnapshotDataFile _snapshotDataFile;

        public O3EConnection(ILockingPolicyFactory lockingPolicyFactory, IO3ESessionFactory sessionFactory,
            O3EConnectionParameters info)
        {
            // Client-side deduplication is used only when the parameters ask for it; otherwise
            // deduplication is left to the server.
            var dedupeMode = info.ClientSideDeduplication
                ? O3EDedupeModes.CLIENT_SIDE_DEDUPE
                : O3EDedupeModes.SERVER_SIDE_DEDUPE;

            _logger.Debug("'{0}' deduplication mode will be used for transfer", dedupeMode);

            var o3ELibraryConfiguration = new O3ELibraryConfiguration
            {
                MemorySize = info.MemorySize,
                ProcessorCount = info.ProcessorCount,
                DedupeMode = dedupeMode,
            };

            try
            {
                _session = sessionFactory.Create(info.Credentials, o3ELibraryConfiguration, false);
                // The session is cast to ILockable, so a session that does not implement it throws
                // InvalidCastException here and the catch below disposes it.
                ILockingPolicy lockingPolicy = lockingPolicyFactory.Create(64, (ILockable) _session);
                _storageGroup = (IO3EStorageGroupInternal) _session.OpenStorageGroup(info.StorageGroupName);
                _device = (IO3EDeviceInternal) _storageGroup.OpenDevice(info.DeviceName, lockingPolicy, false);

                _logger.Debug("O3E connection has been created");
            }
            catch (Exception)
            {
                // The fields are assigned in order, so any handle not yet reached is still null.
                // Only the handles already opened are disposed, innermost first, and then the
                // original exception is rethrown.
                if (_device != null)
                    _device.Dispose();

                if (_storageGroup != null)
                    _storageGroup.Dispose();

                if (_session != null)
                    _session.Dispose();

                throw;
            }
        }

        public IO3EAgentSnapshotDataWriter CreateDataWriter(O3EVolumeTransferParameters transferInfo)
        {
            // The full snapshot path is split into its parent directory, which is opened on the
            // device, and the bare file name, which is created inside that directory.
            string dirPath = O3EPath.GetParent(transferInfo.SnapshotFileName);
            IO3EDirectory dir = _device.OpenDirectory(dirPath, false, true);
            string fileName = O3EPath.GetNameFromFullPath(transferInfo.SnapshotFileName);

            // The image type is incremental or base according to the transfer. The block size
            // depends on the encryption key: O3EConstants.BlockSize when a key is present, 8192
            // otherwise.
            var snapshotInfo = new O3ESnapshotFileOpenInfo
            {
                ImageType = transferInfo.IsIncremental
                    ? O3EFileSystem.Data.StorageImageType.Incremental
                    : O3EFileSystem.Data.StorageImageType.Base,
                VolumeId = transferInfo.VolumeId,
                Size = transferInfo.CapacityBytes,
                CreateAfterRollback = transferInfo.IsAfterRollback,
                RollbackImageScid = transferInfo.RollbackSnapshotScid,
                Partial = transferInfo.IsPartial,
                BlockSize = transferInfo.EncryptionKey != null
                    ? O3EConstants.BlockSize
                    : 8192u
            };

            if (snapshotInfo.CreateAfterRollback)
            {
                _logger.Warn("Rollback has been performed, creation of the new snapshot may take a lot of time");
            }

            IO3ESnapshotFile snapshotOnServer = dir.CreateSnapshotFile(fileName, snapshotInfo);

            var snapshotDataFileDesc =
                new O3EFileDescription(transferInfo.SnapshotFileName, dir, _device);

            _snapshotDataFile = new O3ESnapshotDataFile(snapshotDataFileDesc, snapshotOnServer, snapshotInfo,
                transferInfo.LowLevelConfiguration);

            var processingPipelineParams = new O3ERecordProcessingPipelineParameters
            {
                MaxThreads = 1
            };

            // Compression and encryption stay at the parameters' defaults unless a key is given.
            // With a key, encryption is turned on and compression follows the low-level
            // configuration flag.
            if (transferInfo.EncryptionKey != null)
            {
                processingPipelineParams.Compress = transferInfo.LowLevelConfiguration.ForceCompressionWhenEncryptionIsEnabled;
                processingPipelineParams.Encrypt = true;
                processingPipelineParams.EncryptionKey = transferInfo.EncryptionKey;
            }

            var pipeline = new O3ERecordProcessingPipeline(processingPipelineParams);

            var snapshotWriter = new SnapshotWriter(
                _snapshotDataFile.StartWriting(),
                pipeline, processingPipelineParams.Encrypt, _device);

            // Writes through the returned object go to the file opened for writing above, and its
            // bitmap is sized from the transfer's block capacity.
            return new O3EAgentSnapshotDataWriter(snapshotWriter, _snapshotDataFile, transferInfo.BitmapBlocksCapacity);
        }

        public void CleanupFailedTransfer()
        {
            if (_snapshotDataFile != null)
            {
                try
                {
                    _snapshotDataFile.Delete();
                }
                catch (Exception e)
                {
                    _logger.ErrorException(e,
                        "Failed to cleanup snapshot file after unsuccessful transfer. Data file scid: {0}",
                        _snapshotDataFile.OpenInfo == null ? (ulong) 0 : _snapshotDataFile.OpenInfo.Scid);
                }
            }
        }

        public void Dispose()
        {
            _device.Dispose();
            _storageGroup.Dispose();
            _session.Dispose();
            _session.Library.Terminate();

            if (_snapshotDataFile != null)
            {
                _snapshotDataFile.Dispose();
            }

            _logger.Debug("O3E connection has been disposed");
        }
    }
}
