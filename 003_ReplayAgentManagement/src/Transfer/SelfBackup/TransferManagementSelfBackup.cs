/*
 * Runs a self backup: it snapshots the agent's own volumes, copies each one into a snapshot
 * directory laid out by SelfBackupPathHelper, and lists the backups already stored there.
 * StartSelfBackup validates the requested volumes and takes a snapshot through the base class,
 * then returns while a background task copies the volumes. For each volume, the task chooses a
 * full or incremental copy, builds a block bitmap, starts the transfer and polls it. The polled
 * progress goes into a shared dictionary that GetVolumeTransferProgress reads. The listing methods
 * read each epoch's snapshot metadata file from disk.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.ObjectModel;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Linq.Expressions;
using System.Threading;
using System.Threading.Tasks;
using Replay.Agent.Contracts.Drivers;
using Replay.Agent.Contracts.Metadata;
using Replay.Agent.Contracts.Transfer;
using Replay.Agent.Contracts.Transfer.SelfBackup;
using Replay.Agent.Implementation.Transfer.SelfBackup;
using Replay.Common.Contracts.Authentication;
using Replay.Common.Contracts.CollectionAlgorithms;
using Replay.Common.Contracts.CollectionDataContracts;
using Replay.Common.Contracts.Metadata;
using Replay.Common.Contracts.Metadata.Storage;
using Replay.Common.Contracts.Storage;
using Replay.Common.Contracts.Transfer;
using Replay.Common.Containers.Contracts.Collections;
using Replay.Common.Containers.Implementation.Collections;
using Replay.ServiceHost.Contracts.Hosting;

namespace Replay.Agent.Management.Transfer.SelfBackup
{
    public class TransferManagementSelfBackup : TransferManagementBase, ITransferManagementSelfBackup, IManagementService
    {
        private readonly IAgentMetadataService _agentMetadataService;
        private readonly IStorageService _storageService;
        /// <summary>
        /// Non-null while a run is active: StartSelfBackup refuses to start while it is set, and
        /// the continuation clears it. It holds the continuation task, not the copy task itself.
        /// </summary>
        private Task _selfBackupTask;
        /// <summary>
        /// Holds the latest progress for each volume. The polling loop writes it on the background
        /// thread and request threads read it. Each new run clears it.
        /// </summary>
        private ConcurrentDictionary<VolumeName, TransferProgressInfoSelfBackup> _progresses;

        public TransferManagementSelfBackup(
            IClientCertificateAuthenticator clientCertificateAuthenticator,
            ITransferService transferService,
            IDriversService driversService,
            IIncompatibleProductsService incompatibleProductsService,
            IStorageService storageService,
            IAgentMetadataService agentMetadataService)
            : base(clientCertificateAuthenticator, transferService, driversService, incompatibleProductsService, storageService)
        {
            _storageService = storageService;
            _agentMetadataService = agentMetadataService;
            _progresses = new ConcurrentDictionary<VolumeName, TransferProgressInfoSelfBackup>();
        }

        public void StartSelfBackup(TransferRequestSelfBackup request)
        {
            var agentMetadataResult = _agentMetadataService.GetCurrent(null);
            // The storage metadata is kept for the background task and disposed in its
            // continuation.
            var storageMetadata = _storageService.GetMetadata(false, false, false, false);

            // Every requested volume must appear in the agent's current volume list. The first
            // absent volume throws before the running-task check is made or any snapshot is taken.
            foreach (var volume in request.Volumes)
            {
                if (agentMetadataResult.Volumes.FirstOrDefault(x => x.Name == volume) == null)
                {
                    throw new InvalidOperationException(string.Format(CultureInfo.InvariantCulture, "Volume '{0}' is missing", volume));
                }
            }

            if (_selfBackupTask != null)
            {
                throw new InvalidOperationException("Self backup is already in progress");
            }

            // Clearing drops the previous run's progress, so volumes not yet polled in this run
            // report an empty progress object.
            if (_progresses != null)
            {
                _progresses.Clear();
            }

            var takeSnapshotRequest = new TakeSnapshotRequest();
            takeSnapshotRequest.Id = Guid.NewGuid();
            takeSnapshotRequest.Volumes = request.Volumes;
            takeSnapshotRequest.ShadowCopyType = Common.Contracts.ShadowCopy.ShadowCopyType.Clone;
            // Uses the highest epoch among all backups under the base directory, or 0 when there
            // are none; for example, backups at epochs 3 and 7 give 7.
            takeSnapshotRequest.LatestEpochSeenByCore = FindLatestEpochInBackup(request.SnapshotBaseDirectory);
            takeSnapshotRequest.PerformSelfBackup = true;

            // One VSS writer, given by this fixed id, is excluded from the snapshot, and the list
            // of excluded named writers is empty.
            takeSnapshotRequest.ExcludedVssWriterIds = new GuidCollection(new[] { Guid.Parse("be000cbe-11fe-4426-9c58-531aa6355fc4") });

            takeSnapshotRequest.ExcludedVssWriters = new Collection<ExcludedWriter>();
            takeSnapshotRequest.TransferTimeout = TimeSpan.FromHours(1);

            var takeSnapshotResponse = TakeSnapshot(takeSnapshotRequest);
            // A single timestamp, taken after the snapshot, is shared by every volume in this run.
            var timestamp = DateTime.UtcNow;
            var snapshotSetId = takeSnapshotResponse.SnapshotSetId.ToString();
            // Captured by the task lambda and read in its finally block, so one failed volume
            // makes the snapshot deletion report failure for the whole run.
            var backupSucceded = true;
            _selfBackupTask = Task.Factory.StartNew(() =>
            {
                try
                {
                    var transferSession = (ITransferSessionSelfBackup)GetTransferSession(snapshotSetId);
                    // Volumes are copied one after another; a volume whose transfer fails marks
                    // the run failed, an exception stops the rest, and the snapshot is still deleted.
                    foreach (var volume in takeSnapshotResponse.VolumeSnapshots.Keys)
                    {
                        // First throws when the agent metadata lacks the volume. Single throws
                        // when storage lists the volume zero times or more than once. Either
                        // exception ends the loop through the catch below.
                        var volumeMetadata = agentMetadataResult.Volumes.First(x => x.Name == volume);
                        var volumeStorageMetadata = storageMetadata.Volumes.Single(x => x.Name == volume);

                        var driverMetadata = GetDriverMetadata(snapshotSetId, volume.GuidName);

                        // Copies incrementally only when the driver reports a clean, enabled
                        // volume with a nonzero previous epoch and a backup for exactly that epoch
                        // exists on disk. For example, previous epoch 5 with an epoch-5 backup
                        // present gives an incremental copy, while a missing epoch-5 backup forces
                        // a full copy.
                        bool incrementalBackup = driverMetadata.IsClean &&
                                                 driverMetadata.IsEnabled &&
                                                 driverMetadata.PreviousEpochNumber != 0 &&
                                                 HasVolumeBackup(request.SnapshotBaseDirectory, volumeMetadata, driverMetadata.PreviousEpochNumber);

                        IBitmap bitmap;
                        using (var bitmapStream = new MemoryStream())
                        {
                            if (incrementalBackup)
                            {
                                GetVolumeChangedBlocks(snapshotSetId, volume.GuidName, bitmapStream);
                            }
                            else
                            {
                                GetVolumeAllocatedBlocks(snapshotSetId, volume.GuidName, bitmapStream);
                            }

                            // Writing leaves the stream position at the end, so it is rewound or
                            // Load would read nothing.
                            bitmapStream.Seek(0, SeekOrigin.Begin);
                            // The bitmap is created with argument 0 and filled by Load, and its
                            // Count after loading becomes BitmapBlocksCapacity.
                            bitmap = new SparseBitmap(0);
                            bitmap.Load(bitmapStream);
                        }

                        // WriteBufferSize is 8 × 1024 × 1024 = 8388608 bytes.
                        var transferParameters = new VolumeTransferParametersSelfBackup()
                        {
                            SnapshotDirectoryPath = request.SnapshotBaseDirectory,
                            VolumeMetadata = volumeMetadata,
                            VolumeDriverMetadata = driverMetadata,
                            VolumeStorageMetadata = volumeStorageMetadata,
                            BitmapBlocksCapacity = bitmap.Count,
                            WriteBufferSize = 8u * 1024 * 1024,
                            Timestamp = timestamp,
                            Incremental = incrementalBackup,
                        };
                        transferParameters.SetBitmap(bitmap);

                        transferSession.StartDataTransfer(volume, transferParameters);

                        // wait for transfer to complete
                        // Runs only after the volume's transfer completes. The current epoch
                        // becomes the previous epoch and the change logs are cleared, so the next
                        // run can be incremental from this backup; a failed volume keeps them.
                        if (WaitVolumeTransferToComplete(transferSession, volume))
                        {
                            UpdateVolumeDriverMetadata(snapshotSetId, volume);
                        }
                        else
                        {
                            backupSucceded = false;
                        }
                    }
                }
                catch
                {
                    // Failure is marked before rethrowing so the finally block reports an
                    // unsuccessful snapshot deletion; the rethrown exception faults the task.
                    backupSucceded = false;
                    throw;
                }
                finally
                {
                    var deleteSnapshotRequest = new DeleteSnapshotRequest()
                    {
                        Success = backupSucceded,
                    };
                    DeleteSnapshot(snapshotSetId, deleteSnapshotRequest);
                }
            }).ContinueWith(parent =>
            {
                // The continuation runs whether the copy task finished or faulted. It disposes the
                // storage metadata and clears _selfBackupTask so that the next StartSelfBackup
                // call may proceed.
                if (storageMetadata != null)
                {
                    storageMetadata.Dispose();
                }

                _selfBackupTask = null;
            });
        }

        /// <summary>
        /// Returns the last progress polled for the volume in the current run, or a new default
        /// progress object when the volume has none.
        /// </summary>
        public TransferProgressInfoSelfBackup GetVolumeTransferProgress(string volumeName)
        {
            var volumeNameTyped = new VolumeName(volumeName);

            TransferProgressInfoSelfBackup progress;
            if (_progresses.TryGetValue(volumeNameTyped, out progress))
            {
                return progress;
            }

            return new TransferProgressInfoSelfBackup();
        }

        public VolumeSelfBackupInfoCollection GetVolumeBackups(string baseSnapshotDirectory, string volumeDirectoryName)
        {
            // The directory name is mapped back to a current agent volume by its label, so a
            // directory for a volume the agent no longer lists makes First throw.
            var volumeMetadata = VolumeMetadataFromVolumeDirName(volumeDirectoryName);
            return GetVolumeBackupsInternal(baseSnapshotDirectory, volumeMetadata);
        }

        public VolumeSelfBackupInfo GetBackupInfo(string baseSnapshotDirectory, string volumeDirectoryName, string epoch)
        {
            // The epoch string must parse as an unsigned 64-bit number and the metadata file must
            // exist, or Parse or OpenRead throws. This call passes the directory name with false,
            // whereas GetVolumeBackupsInternal passes a label with true.
            using (var stream = File.OpenRead(SelfBackupPathHelper.BuildSnapshotMetadataFilePath(baseSnapshotDirectory, volumeDirectoryName, UInt64.Parse(epoch, CultureInfo.InvariantCulture), false)))
            {
                var sm = SnapshotMetadata.Load(stream);
                return new VolumeSelfBackupInfo() {
                    UniqueId = sm.UniqueId,
                    DriverVolumeId = sm.DriverVolumeId,
                    SystemVolumeName = sm.SystemVolumeName,
                    Epoch = sm.Epoch,
                    PreviousEpoch = sm.PreviousEpoch,
                    Timestamp = sm.Timestamp,
                    LinuxDeviceNameOrWindowsLabel = sm.LinuxDeviceNameOrWindowsLabel,
                    MountPoints = sm.MountPoints,
                    PartitionInfo = sm.PartitionInfo
                };
            }
        }

        public VolumeSelfBackupInfoCollection GetAllBackups(string baseSnapshotDirectory)
        {
            var backups = new VolumeSelfBackupInfoCollection();

            // A missing base directory yields an empty collection, which FindLatestEpochInBackup
            // turns into epoch 0.
            if (Directory.Exists(baseSnapshotDirectory))
            {
                foreach (var volumeDirPath in Directory.EnumerateDirectories(baseSnapshotDirectory))
                {
                    string volumeDirectoryName = Path.GetFileName(volumeDirPath);
                    var volumeMetadata = VolumeMetadataFromVolumeDirName(volumeDirectoryName);
                    backups.AddRange(GetVolumeBackupsInternal(baseSnapshotDirectory, volumeMetadata));
                }
            }

            return backups;
        }

        /// <summary>
        /// Adds an empty VolumeSnapshotInfo for every volume included in the session.
        /// StartSelfBackup copies exactly these keys.
        /// </summary>
        protected override void FillResponseWithVolumeSnapshotInfo(ITransferSessionBase transferSession, TakeSnapshotResponse response)
        {
            foreach (var volumeName in transferSession.IncludedVolumeNames)
            {
                var snapshotInfo = new VolumeSnapshotInfo()
                {
                };

                response.VolumeSnapshots.Add(volumeName, snapshotInfo);
            }
        }

        private void UpdateVolumeDriverMetadata(string snapshotSetId, VolumeName volume)
        {
            // Update metadata in driver
            var metadata = GetDriverMetadata(snapshotSetId, volume.GuidName);
            // For example, current epoch 9 and previous epoch 5 become previous 9 and current 0.
            // The metadata is written back before the change logs are deleted.
            metadata.PreviousEpochNumber = metadata.EpochNumber;
            metadata.EpochNumber = 0;
            metadata.RestoredEpochNumber = 0;
            SetDriverMetadata(snapshotSetId, volume.GuidName, metadata);
            DeleteChangeLogsAndMarkClean(snapshotSetId, volume.GuidName);
        }

        /// <summary>
        /// Polls every second and stops on Completed or on any error. The loop never times out, and
        /// it returns false on an error, true on Completed.
        /// </summary>
        private bool WaitVolumeTransferToComplete(ITransferSessionSelfBackup session, VolumeName volume)
        {
            while (true)
            {
                session.KeepAlive();

                var progress = session.GetDataTransferProgress();
                _progresses.AddOrUpdate(volume, n => progress, (n, p) => progress);

                // Finished is checked before Error, so a finished transfer returns true even when
                // Error is also set.
                if (progress.TransferStage == TransferStageSelfBackup.Finished)
                {
                    return true;
                }

                if (progress.Error != null)
                {
                    return false;
                }

                Thread.Sleep(TimeSpan.FromSeconds(1));
            }
        }

        private uint FindLatestEpochInBackup(string snapshotBaseDirectory)
        {
            var backups = GetAllBackups(snapshotBaseDirectory);

            // Any is checked first because Max throws on an empty sequence.
            return backups.Any() ? (uint)backups.Max(x => x.Epoch) : 0;
        }

        private Volume VolumeMetadataFromVolumeDirName(string volumeDirectoryName)
        {
            var agentMetadata = _agentMetadataService.GetCurrent(null);

            // Matching against the directory name built from each volume's label is
            // case-insensitive, and First throws when no volume matches.
            return agentMetadata.Volumes.First(
                x => string.Compare(volumeDirectoryName, SelfBackupPathHelper.BuildVolumeDirectoryName(x.Label), StringComparison.OrdinalIgnoreCase) == 0);
        }

        private static VolumeSelfBackupInfoCollection GetVolumeBackupsInternal(string baseSnapshotDirectory, Volume volumeMetadata)
        {
            var backups = new VolumeSelfBackupInfoCollection();

            var volumeBackupsPath = SelfBackupPathHelper.BuildVolumeBackupsDirectoryPath(baseSnapshotDirectory, volumeMetadata.Label, true);
            if (Directory.Exists(volumeBackupsPath))
            {
                foreach (var epochPath in Directory.EnumerateDirectories(volumeBackupsPath))
                {
                    // Each subdirectory name must be a decimal epoch number, because a non-numeric
                    // name makes Parse throw and aborts the whole listing.
                    ulong epoch = UInt64.Parse(Path.GetFileName(epochPath), CultureInfo.InvariantCulture);
                    using (var stream = File.OpenRead(SelfBackupPathHelper.BuildSnapshotMetadataFilePath(baseSnapshotDirectory, volumeMetadata.Label, epoch, true)))
                    {
                        var sm = SnapshotMetadata.Load(stream);
                        var backup = new VolumeSelfBackupInfo() {
                            UniqueId = sm.UniqueId,
                            DriverVolumeId = sm.DriverVolumeId,
                            SystemVolumeName = sm.SystemVolumeName,
                            Epoch = sm.Epoch,
                            PreviousEpoch = sm.PreviousEpoch,
                            Timestamp = sm.Timestamp,
                            LinuxDeviceNameOrWindowsLabel = sm.LinuxDeviceNameOrWindowsLabel,
                            MountPoints = sm.MountPoints,
                            PartitionInfo = sm.PartitionInfo
                        };

                        backups.Add(backup);
                    }
                }
            }

            return backups;
        }

        private static bool HasVolumeBackup(string baseSnapshotDirectory, Volume volumeMetadata, uint epoch)
        {
            // Reads the metadata of every backup of the volume just to test for one epoch.
            return GetVolumeBackupsInternal(baseSnapshotDirectory, volumeMetadata).Any(x => x.Epoch == epoch);
        }
    }
}
