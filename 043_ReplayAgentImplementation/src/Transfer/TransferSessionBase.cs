using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Runtime.Serialization;
using System.Threading;
using Replay.Agent.Contracts.Drivers;
using Replay.Agent.Contracts.ShadowCopy;
using Replay.Agent.Contracts.Transfer;
using Replay.Common.Containers.Contracts.Collections;
using Replay.Common.Contracts.Metadata.Storage;
using Replay.Common.Contracts.Storage;
using Replay.Common.Contracts.TevoLib;
using Replay.Common.Contracts.Transfer;
using Replay.Logging;

namespace Replay.Agent.Implementation.Transfer
{
    /// <summary>
    /// What every transfer session shares: the snapshot of the requested volumes, the driver
    /// volumes that track their changes, and the timeout that ends a session nobody keeps alive.
    /// </summary>
    public abstract class TransferSessionBase : ITransferSessionBase
    {
        private static readonly ILogger _logger = LoggerFactory.Instance.GetCurrentClassLogger();

        private readonly IStorageService _storageService;
        private readonly IShadowCopy _shadowCopy;
        private readonly Dictionary<VolumeName, Exception> _errorVolumes;
        private readonly Dictionary<VolumeName, ShadowCopyFilesCollection> _shadowCopyFiles;
        private readonly IBlockChecksumReaderFactory _blockChecksumReaderFactory;
        private readonly CancellationTokenSource _cancellationTokenSource;
        private readonly Timer _timeoutTimer;
        private long _lastActivityTicks;
        private bool _deleted;

        protected TransferSessionBase(
            string agentHostName,
            TakeSnapshotRequest request,
            CancellationToken cancellationToken,
            IStorageService storageService,
            IShadowCopy shadowCopy,
            Dictionary<VolumeName, VolumeInfo> volumes,
            Dictionary<VolumeName, Exception> errorVolumes,
            AgentTransferSettings transferSettings,
            Dictionary<VolumeName, ShadowCopyFilesCollection> shadowCopyFiles,
            IList<ExcludedWriterStatus> excludedWritersStatuses,
            IBlockChecksumReaderFactory blockChecksumReaderFactory)
        {
            AgentHostName = agentHostName;
            Request = request;
            _storageService = storageService;
            _shadowCopy = shadowCopy;
            Volumes = volumes;
            _errorVolumes = errorVolumes ?? new Dictionary<VolumeName, Exception>();
            TransferSettings = transferSettings;
            _shadowCopyFiles = shadowCopyFiles ?? new Dictionary<VolumeName, ShadowCopyFilesCollection>();
            ExcludedWritersStatuses = new Collection<ExcludedWriterStatus>(excludedWritersStatuses != null ? excludedWritersStatuses.ToList() : new List<ExcludedWriterStatus>());
            _blockChecksumReaderFactory = blockChecksumReaderFactory;
            _cancellationTokenSource = CancellationTokenSource.CreateLinkedTokenSource(cancellationToken);
            Timestamp = DateTime.UtcNow;
            KeepAlive();

            // The session ends by itself when no call keeps it alive for the transfer timeout.
            if (request.TransferTimeout > TimeSpan.Zero)
            {
                var period = TimeSpan.FromTicks(Math.Min(request.TransferTimeout.Ticks, TimeSpan.FromSeconds(10).Ticks));
                _timeoutTimer = new Timer(CheckTimeout, null, period, period);
            }
        }

        public event EventHandler SessionTimedOut;

        public TakeSnapshotRequest Request { get; private set; }

        public DateTime LastActivity
        {
            get { return new DateTime(Interlocked.Read(ref _lastActivityTicks), DateTimeKind.Utc); }
        }

        public string AgentHostName { get; private set; }

        public Guid Id
        {
            get { return Request.Id; }
        }

        public string Key
        {
            get { return Request.Key; }
        }

        public Guid SnapshotSetId
        {
            get { return _shadowCopy.Id; }
        }

        public DateTime Timestamp { get; private set; }

        public ICollection<VolumeName> IncludedVolumeNames
        {
            get { return Volumes.Keys; }
        }

        public Collection<ExcludedWriterStatus> ExcludedWritersStatuses { get; private set; }

        protected Dictionary<VolumeName, VolumeInfo> Volumes { get; private set; }

        protected AgentTransferSettings TransferSettings { get; private set; }

        protected CancellationToken CancellationToken
        {
            get { return _cancellationTokenSource.Token; }
        }

        public virtual void Delete(bool backupSucceeded)
        {
            if (_deleted)
            {
                return;
            }

            _deleted = true;
            _logger.Debug("Deleting transfer session {0}, backup succeeded: {1}", SnapshotSetId, backupSucceeded);
            _shadowCopy.SetBackupResult(backupSucceeded);
            ReleaseVolumes();
        }

        public VolumePhysicalDisksCollection GetVolumePhysicalDisks(VolumeName volumeName)
        {
            GetVolumeInfo(volumeName);
            var result = new VolumePhysicalDisksCollection();
            using (IStorageMetadata storageMetadata = _storageService.GetMetadata(false, false, false, false))
            {
                IVolumeMetadata volume = storageMetadata.Volumes.FirstOrDefault(v => Equals(v.Name, volumeName));
                if (volume == null)
                {
                    throw new InvalidOperationException(string.Format(CultureInfo.InvariantCulture, "Volume '{0}' has not been found", volumeName));
                }

                foreach (IDiskMetadata disk in volume.Disks)
                {
                    result.Add(new VolumePhysicalDisk
                    {
                        Number = disk.Number,
                        Id = disk.Id,
                        Capacity = disk.Capacity,
                        BytesPerSector = disk.BytesPerSector
                    });
                }
            }

            return result;
        }

        public void StreamVolumePhysicalDisks(VolumeName volumeName, Stream stream)
        {
            new DataContractSerializer(typeof(VolumePhysicalDisksCollection)).WriteObject(stream, GetVolumePhysicalDisks(volumeName));
        }

        public DriverMetadata GetDriverMetadata(VolumeName volumeName)
        {
            var driverVolume = GetVolumeInfo(volumeName).DriverVolume;
            return new DriverMetadata
            {
                IsEnabled = driverVolume.IsEnabled,
                IsClean = driverVolume.IsClean,
                Id = driverVolume.Id,
                EpochNumber = driverVolume.EpochNumber,
                PreviousEpochNumber = driverVolume.PreviousEpochNumber,
                RestoredEpochNumber = driverVolume.RestoredEpochNumber
            };
        }

        public ShadowCopyFilesCollection GetShadowCopyFiles(VolumeName volumeName)
        {
            GetVolumeInfo(volumeName);
            ShadowCopyFilesCollection files;
            return _shadowCopyFiles.TryGetValue(volumeName, out files) ? files : new ShadowCopyFilesCollection();
        }

        public void SetDriverMetadata(VolumeName volumeName, DriverMetadata driverMetadata)
        {
            GetVolumeInfo(volumeName).DriverVolume.ChangeDriverMetadata(
                driverMetadata.EpochNumber, driverMetadata.PreviousEpochNumber, driverMetadata.RestoredEpochNumber, null);
        }

        public void EnableVolume(VolumeName volumeName)
        {
            GetVolumeInfo(volumeName).DriverVolume.Enable();
        }

        public void DisableVolume(VolumeName volumeName)
        {
            GetVolumeInfo(volumeName).DriverVolume.Disable();
        }

        public void DeleteChangeLogsAndMarkClean(VolumeName volumeName)
        {
            GetVolumeInfo(volumeName).DriverVolume.DeleteLogsAndMarkClean();
        }

        public IBitmap GetVolumeChangedBlocks(VolumeName volumeName)
        {
            return GetVolumeInfo(volumeName).DriverVolume.GetChangedBlocks(CancellationToken);
        }

        public IBitmap GetVolumeAllocatedBlocks(VolumeName volumeName)
        {
            return GetVolumeInfo(volumeName).DriverVolume.GetAllocatedBlocks();
        }

        public void TransferRecordsHash(VolumeName volumeName, Stream recordsOffsets, Stream recordsChecksums)
        {
            VolumeInfo volumeInfo = GetVolumeInfo(volumeName);
            using (IBlockChecksumReader reader = _blockChecksumReaderFactory.Create(CancellationToken))
            {
                reader.GetRecordsChecksum(volumeName.DisplayName ?? volumeName.GuidName, volumeInfo.Volume, recordsOffsets, recordsChecksums);
            }
        }

        public void KeepAlive()
        {
            Interlocked.Exchange(ref _lastActivityTicks, DateTime.UtcNow.Ticks);
        }

        public virtual void Cancel()
        {
            _cancellationTokenSource.Cancel();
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
                if (_timeoutTimer != null)
                {
                    _timeoutTimer.Dispose();
                }

                ReleaseVolumes();
                _shadowCopy.Dispose();
                _cancellationTokenSource.Dispose();
            }
        }

        /// <summary>
        /// The volume as prepared for this session; a volume that failed to snapshot throws its
        /// failure here.
        /// </summary>
        protected VolumeInfo GetVolumeInfo(VolumeName volumeName)
        {
            KeepAlive();
            VolumeInfo volumeInfo;
            if (Volumes.TryGetValue(volumeName, out volumeInfo))
            {
                return volumeInfo;
            }

            Exception error;
            if (_errorVolumes.TryGetValue(volumeName, out error))
            {
                throw new TransferFailedException(error);
            }

            throw new InvalidOperationException(string.Format(CultureInfo.InvariantCulture, "Volume '{0}' is not part of the snapshot", volumeName));
        }

        /// <summary>
        /// Takes the snapshot of the requested volumes. A volume that is unknown or read-only is not
        /// snapshotted: its failure goes to errorVolumes and its name to skippedVolumes.
        /// </summary>
        protected static void PrepareToTakeSnapshot(
            TakeSnapshotRequest request,
            IShadowCopyService shadowCopyService,
            IDriversService driversService,
            ITevoLibWrapper driverApi,
            IStorageMetadata storageMetadata,
            out Dictionary<VolumeName, Exception> errorVolumes,
            out IShadowCopy shadowCopy,
            out Dictionary<VolumeName, ShadowCopyFilesCollection> shadowCopyFiles,
            out List<VolumeName> skippedVolumes,
            out List<ExcludedWriterStatus> excludedWritersStatuses)
        {
            if (!driversService.AreDriversLoaded)
            {
                throw new TransferFailedException("The agent's drivers are not loaded");
            }

            errorVolumes = new Dictionary<VolumeName, Exception>();
            skippedVolumes = new List<VolumeName>();
            var volumesToSnap = new List<VolumeName>();
            foreach (VolumeName volumeName in request.Volumes)
            {
                IVolumeMetadata volume = storageMetadata.Volumes.FirstOrDefault(v => Equals(v.Name, volumeName));
                if (volume == null)
                {
                    errorVolumes[volumeName] = new InvalidOperationException(string.Format(CultureInfo.InvariantCulture, "Volume '{0}' has not been found", volumeName));
                    skippedVolumes.Add(volumeName);
                }
                else if (volume.IsReadOnly)
                {
                    errorVolumes[volumeName] = new VolumeIsReadOnlyException(string.Format(CultureInfo.InvariantCulture, "Volume '{0}' is read-only", volumeName));
                    skippedVolumes.Add(volumeName);
                }
                else
                {
                    volumesToSnap.Add(volume.Name);
                }
            }

            shadowCopy = shadowCopyService.TakeSnapshot(request, volumesToSnap.ToArray(), storageMetadata, out shadowCopyFiles, out excludedWritersStatuses);
        }

        /// <summary>
        /// Opens the snapshot volume and the driver volume of each snapshotted volume. A volume
        /// whose snapshot cannot be found or opened is left out and its failure recorded.
        /// </summary>
        protected static Dictionary<VolumeName, VolumeInfo> FixVolumeListAfterRetrievingShadowVolumeInformation(
            TakeSnapshotRequest request,
            IDriversService driversService,
            IStorageService storageService,
            IStorageMetadata storageMetadata,
            IShadowCopy shadowCopy,
            List<VolumeName> skippedVolumes,
            Dictionary<VolumeName, Exception> errorVolumes)
        {
            var volumes = new Dictionary<VolumeName, VolumeInfo>();
            foreach (VolumeName volumeName in request.Volumes.Where(v => !skippedVolumes.Contains(v)))
            {
                IVolume volume = null;
                try
                {
                    VolumeName snapshotVolumeName = shadowCopy.GetSnapshotVolumeForVolume(volumeName);
                    if (snapshotVolumeName == null)
                    {
                        throw new InvalidOperationException(string.Format(CultureInfo.InvariantCulture, "No snapshot was taken of volume '{0}'", volumeName));
                    }

                    volume = storageService.OpenVolume(snapshotVolumeName);
                    var driverVolume = driversService.OpenVolume(volumeName, snapshotVolumeName, storageMetadata);
                    volumes.Add(volumeName, new VolumeInfo(volumeName, volume, driverVolume));
                }
                catch (Exception ex)
                {
                    _logger.ErrorException(ex, "Failed to open the snapshot of volume '{0}'", volumeName);
                    if (volume != null)
                    {
                        volume.Dispose();
                    }

                    errorVolumes[volumeName] = ex;
                }
            }

            return volumes;
        }

        /// <summary>
        /// Starts the server from which the core reads the block hashes and data of the volumes;
        /// the core signs in with the request's id and key.
        /// </summary>
        protected static ITransferDataServer CreateTransferDataServer(
            string agentHostName,
            IPAddress coreIPAddress,
            TakeSnapshotRequest request,
            CancellationToken cancellationToken,
            ITransferDataServerFactory transferDataServerFactory,
            Dictionary<VolumeName, VolumeInfo> volumes,
            bool disableTransmitFileFeature)
        {
            return transferDataServerFactory.Start(new TransferDataServerParameters
            {
                AgentHostName = agentHostName,
                Token = cancellationToken,
                SuggestedPort = request.TransferDataServerPort,
                ReadTimeout = request.NetworkReadTimeout,
                WriteTimeout = request.NetworkWriteTimeout,
                UserName = request.Id.ToString(),
                Password = request.Key,
                CoreAddress = coreIPAddress,
                Volumes = volumes.ToDictionary(v => v.Key, v => v.Value.Volume),
                EnableVerification = request.EnableVerification,
                DisableTransmitFileFeature = disableTransmitFileFeature,
                TransferEncryptionKey = request.TransferEncryptionKey
            });
        }

        private void CheckTimeout(object state)
        {
            if (DateTime.UtcNow - LastActivity <= Request.TransferTimeout)
            {
                return;
            }

            _timeoutTimer.Change(Timeout.Infinite, Timeout.Infinite);
            _logger.Warn("Transfer session {0} timed out after {1} without activity", SnapshotSetId, Request.TransferTimeout);
            EventHandler handler = SessionTimedOut;
            if (handler != null)
            {
                handler(this, EventArgs.Empty);
            }
        }

        private void ReleaseVolumes()
        {
            foreach (VolumeInfo volume in Volumes.Values)
            {
                if (volume.Volume != null)
                {
                    volume.Volume.Dispose();
                }

                if (volume.DriverVolume != null)
                {
                    volume.DriverVolume.Dispose();
                }
            }

            Volumes.Clear();
        }
    }
}
