namespace Replay.Agent.Implementation.Rollback
{
    #region using...
    using System;
    using System.Collections.Generic;
    using System.Globalization;
    using System.IO;
    using System.Linq;
    using System.ServiceModel;
    using System.Threading;
    using System.Threading.Tasks;
    using Replay.Agent.Contracts.Drivers;
    using Replay.Agent.Contracts.Rollback;
    using Replay.Agent.Contracts.Transfer;
    using Replay.Agent.Implementation.Drivers;
    using Replay.Agent.Implementation.HyperV.FileFilterDriver;
    using Replay.Common.Contracts.CoreCallback;
    using Replay.Common.Contracts.Metadata;
    using Replay.Common.Contracts.Metadata.Storage;
    using Replay.Common.Contracts.Metadata.Storage.Quota;
    using Replay.Common.Contracts.Security;
    using Replay.Common.Contracts.Storage;
    using Replay.Common.Contracts.TevoLib;
    using Replay.Common.Contracts.Win32Api;
    using Replay.Common.Contracts.Win32Api.NativeTypes;
    using Replay.Common.Implementation.Security;
    using Replay.Localization.Base.Contracts;
    using Replay.Logging;
    #endregion
    /// <summary>
    /// Represents a rollback operation for a single volume
    /// </summary>
    public abstract class RollbackBase : IRollback
    {
        /// <summary>
        /// TevoLib error code reported when the operation has been canceled
        /// </summary>
        private const int OperationCanceledErrorCode = unchecked((int)0x80000007);

        /// <summary>
        /// TevoLib error code reported when there is not enough space on the target
        /// </summary>
        private const int NotEnoughSpaceErrorCode = unchecked((int)0x80070070);

        /// <summary>
        /// Recovery flag: full recovery
        /// </summary>
        private const uint FullRecoveryFlag = 16u;

        /// <summary>
        /// Recovery flag: delta recovery
        /// </summary>
        private const uint DeltaRecoveryFlag = 32u;

        /// <summary>
        /// Recovery flag: use previous writes
        /// </summary>
        private const uint UsePreviousWritesFlag = 512u;

        /// <summary>
        /// Recovery flag: disable logging on volume after restore
        /// </summary>
        private const uint DisableLoggingOnVolumeAfterRestoreFlag = 2u;

        private readonly VolumeRollbackSpecification _volumeRollbackSpecification;
        private readonly DiskRollbackSpecification _diskRollbackSpecification;
        private readonly uint _replayEngineIpv4Address;
        private readonly uint _replayEnginePort;
        private readonly string _securityProvider;
        private readonly string _domain;
        private readonly string _userName;
        private readonly string _password;
        private readonly IEnumerable<Volume> _allAgentVolumes;
        private readonly ITevoLibWrapper _tevoLibWrapper;
        private readonly IStorageService _storageService;
        private readonly ICommonMetadataService _commonMetadataService;
        private readonly IDriversService _driversService;
        private readonly ICoreCallbackConfigurationWriter _coreCallbackConfigurationWriter;
        private readonly IWin32 _win32;
        private readonly CancellationToken _cancellationToken;
        private readonly bool _useAAVdisk;
        private readonly IFileFilterDriverApi _fileFilterDriverApi;

        /// <summary>
        /// The logger
        /// </summary>
        private static readonly ILogger _logger = LoggerFactory.Instance.GetCurrentClassLogger();

        /// <summary>
        /// Initializes a new instance of the <see cref="RollbackBase"/> class.
        /// </summary>
        /// <param name="volumeRollbackSpecification">The volume rollback specification</param>
        /// <param name="diskRollbackSpecification">The disk rollback specification</param>
        /// <param name="tevoLibWrapper">The TevoLib wrapper</param>
        /// <param name="storageService">The storage service</param>
        /// <param name="coreCallbackConfigurationWriter">The core callback configuration writer</param>
        /// <param name="commonMetadataService">The common metadata service</param>
        /// <param name="driversService">The drivers service</param>
        /// <param name="win32">The Win32 API</param>
        /// <param name="allAgentVolumes">All agent volumes</param>
        /// <param name="replayEngineIpv4Address">The ReplayEngine IP address</param>
        /// <param name="replayEnginePort">The ReplayEngine port</param>
        /// <param name="securityProvider">The security provider</param>
        /// <param name="domain">The domain</param>
        /// <param name="userName">The user name</param>
        /// <param name="password">The password</param>
        /// <param name="cancellationToken">The cancellation token</param>
        /// <param name="fileFilterDriverApi">HyperV File Filter Driver API</param>
        protected RollbackBase(
            VolumeRollbackSpecification volumeRollbackSpecification,
            DiskRollbackSpecification diskRollbackSpecification,
            ITevoLibWrapper tevoLibWrapper,
            IStorageService storageService,
            ICoreCallbackConfigurationWriter coreCallbackConfigurationWriter,
            ICommonMetadataService commonMetadataService,
            IDriversService driversService,
            IWin32 win32,
            IEnumerable<Volume> allAgentVolumes,
            uint replayEngineIpv4Address,
            uint replayEnginePort,
            string securityProvider,
            string domain,
            string userName,
            string password,
            CancellationToken cancellationToken,
            IFileFilterDriverApi fileFilterDriverApi)
        {
            _volumeRollbackSpecification = volumeRollbackSpecification;
            _diskRollbackSpecification = diskRollbackSpecification;
            _commonMetadataService = commonMetadataService;
            _driversService = driversService;
            _storageService = storageService;
            _coreCallbackConfigurationWriter = coreCallbackConfigurationWriter;
            _tevoLibWrapper = tevoLibWrapper;
            _replayEngineIpv4Address = replayEngineIpv4Address;
            _replayEnginePort = replayEnginePort;
            _securityProvider = securityProvider;
            _win32 = win32;
            _domain = domain;
            _userName = userName;
            _password = password;
            _cancellationToken = cancellationToken;
            _allAgentVolumes = allAgentVolumes;
            // Whether AAVdisk is used is read once here and kept fixed for the lifetime of this
            // rollback.
            _useAAVdisk = TevoLibWrapper.UseAAVdisk();
            // RestoredVolume starts as the target's GUID name, and derived classes may replace it.
            // A null specification leaves it null.
            RestoredVolume = volumeRollbackSpecification != null ? volumeRollbackSpecification.VolumeName.GuidName : null;
            _fileFilterDriverApi = fileFilterDriverApi;
        }

        /// <summary>
        /// Invokes after current rollback state changed
        /// </summary>
        public abstract event EventHandler Progress;

        /// <summary>
        /// Gets rollback type
        /// </summary>
        public abstract RollbackType Type { get; }

        /// <summary>
        /// Gets rollback task
        /// </summary>
        public abstract Task RollbackTask { get; }

        /// <summary>
        /// Gets volume rollback specification
        /// </summary>
        public VolumeRollbackSpecification VolumeRollbackSpecification
        {
            get
            {
                return _volumeRollbackSpecification;
            }
        }

        /// <summary>
        /// Gets disk rollback specification
        /// </summary>
        public DiskRollbackSpecification DiskRollbackSpecification
        {
            get
            {
                return _diskRollbackSpecification;
            }
        }

        /// <summary>
        /// Gets or sets rollback progress info
        /// </summary>
        public RollbackState State { get; protected set; }

        /// <summary>
        /// Gets or sets a reason of fail
        /// </summary>
        public Exception FailureReason { get; protected set; }

        /// <summary>
        /// Gets or sets total number bytes to restore
        /// </summary>
        public ulong TotalBytesToRestore { get; protected set; }

        /// <summary>
        /// Gets or sets bytes restored so far
        /// </summary>
        public ulong BytesRestoredSoFar { get; protected set; }

        /// <summary>
        /// Gets the restored replay volume.
        /// </summary>
        /// <value>The restored replay volume.</value>
        public string RestoredReplayVolume { get; protected set; }

        /// <summary>
        /// Gets value indicating whether BELRINODisk driver is used for the rollback.
        /// </summary>
        /// <value>
        /// <c>true</c> if [use belrino disk]; otherwise, <c>false</c>.
        /// </value>
        public bool UseAAVdisk { get { return _useAAVdisk; } }

        /// <summary>
        /// Gets  the TevoLib wrapper
        /// </summary>
        protected ITevoLibWrapper TevoLibWrapper
        {
            get
            {
                return _tevoLibWrapper;
            }
        }

        /// <summary>
        /// Gets the Win32 API
        /// </summary>
        protected IWin32 Win32
        {
            get
            {
                return _win32;
            }
        }

        /// <summary>
        /// Gets the storage service
        /// </summary>
        protected IStorageService StorageService
        {
            get
            {
                return _storageService;
            }
        }

        /// <summary>
        /// Gets the ReplayEngine IP address
        /// </summary>
        protected uint ReplayEngineIpv4Address
        {
            get
            {
                return _replayEngineIpv4Address;
            }
        }

        /// <summary>
        /// Gets the port number that ReplayEngine is listening on
        /// </summary>
        protected uint ReplayEnginePort
        {
            get
            {
                return _replayEnginePort;
            }
        }

        /// <summary>
        /// Gets the security provider
        /// </summary>
        protected string SecurityProvider { get { return _securityProvider; } }

        /// <summary>
        /// Gets HyperV File Filter Driver API
        /// </summary>
        protected IFileFilterDriverApi FileFilterDriverApi
        {
            get { return _fileFilterDriverApi; }
        }

        /// <summary>
        /// Gets the domain
        /// </summary>
        protected string Domain
        {
            get
            {
                return _domain;
            }
        }

        /// <summary>
        /// Gets the user name
        /// </summary>
        protected string UserName
        {
            get
            {
                return _userName;
            }
        }

        /// <summary>
        /// Gets the password
        /// </summary>
        protected string Password
        {
            get
            {
                return _password;
            }
        }

        /// <summary>
        /// Gets the cancellation token
        /// </summary>
        protected CancellationToken CancellationToken
        {
            get
            {
                return _cancellationToken;
            }
        }

        /// <summary>
        /// Gets or sets the restored volume
        /// </summary>
        protected string RestoredVolume { get; set; }

        /// <summary>
        /// Waits all rollbacks task
        /// </summary>
        /// <param name="rollbacks">Array of rollback</param>
        /// <param name="cancellationToken">The cancellation token</param>
        public static void WaitAll(IEnumerable<IRollback> rollbacks, CancellationToken cancellationToken)
        {
            // Rollbacks that have not created a task yet are skipped rather than waited on. If the
            // token is canceled, Task.WaitAll throws OperationCanceledException, while the
            // rollbacks themselves keep running.
            var tasks = rollbacks.Where(x => x.RollbackTask != null).Select(x => x.RollbackTask).ToArray();
            Task.WaitAll(tasks, cancellationToken);
        }

        /// <summary>
        /// Disposes the RollbackBase object
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Dismounts volume used for restore
        /// </summary>
        public void DismountRestoredReplayVolume()
        {
            // Only a volume mounted by TevoLib is dismounted. With AAVdisk, or when nothing was
            // mounted, this does nothing.
            if (!UseAAVdisk && RestoredReplayVolume != null && RestoredReplayVolume.Length > 0)
            {
                var restoredReplayVolume = new VolumeName(RestoredReplayVolume);
                TevoLibWrapper.DismountVirtualDiskVolume(restoredReplayVolume);
            }
        }

        /// <summary>
        /// Starts a rollback
        /// </summary>
        public abstract void Start();

        /// <summary>
        /// Waits a rollback
        /// </summary>
        public abstract void Wait();

        /// <summary>
        /// Internal implementation of disk recovery
        /// </summary>
        /// <param name="storageMetadata">Storage metadata</param>
        protected abstract void DoRollbackInternal(IStorageMetadata storageMetadata);

        /// <summary>
        /// Disposes RollbackBase object
        /// </summary>
        /// <param name="disposing">Indicates explicit cleanup</param>
        protected abstract void Dispose(bool disposing);

        /// <summary>
        /// Checks if another volume with a given driver id are present on system
        /// Driver id is being extracted from Driver Logs part of the image file
        /// At this point only HyperV specific mount points are covered while the driver id remains the same
        /// More logic will be required in case of repartitioning (possible duplicated driver ids)
        /// </summary>
        /// <returns>True in case duplicated driver id has been found on the system</returns>
        protected bool NeedReassignDriverVolumeId()
        {
            // Parses the image file name before any volume is checked, so a malformed ImageFile
            // throws here even on a system with no driver ids.
            var sourceVolumeDriverId = ExtractDriverVolumeIdFromImageFile(VolumeRollbackSpecification.ImageFile);
            // A clash only counts when another volume (a different GuidName) reports the same
            // driver id as the image. The target volume itself carrying that id is expected, and
            // volumes without a driver id are ignored.
            return _allAgentVolumes.Any(volume => volume.DriverId.HasValue && volume.DriverId.Value == sourceVolumeDriverId &&
                                                VolumeRollbackSpecification.VolumeName.GuidName != volume.Name.GuidName);
        }

        /// <summary>
        /// Retrieves volume metadata
        /// </summary>
        /// <param name="storageMetadata">Storage metadata</param>
        /// <returns>Volume metadata</returns>
        protected IVolumeMetadata GetVolumeMetadata(IStorageMetadata storageMetadata)
        {
            // SingleOrDefault throws if two volumes share the GuidName. No match falls through to
            // the checks below.
            var volume = storageMetadata.Volumes.SingleOrDefault(x => x.Name.GuidName == VolumeRollbackSpecification.VolumeName.GuidName);
            if (volume == null)
            {
                // A volume the metadata knows about but cannot access is reported separately, so
                // the error says the volume is inaccessible rather than that the identifier is
                // wrong.
                if (storageMetadata.InaccessibleVolumes.Any(iv => iv.GuidName == VolumeRollbackSpecification.VolumeName.GuidName))
                {
                    throw new InvalidOperationException(SafeFormatter.Format(CultureInfo.CurrentCulture, RollbackLocalization.UnableRollbackInaccessibleVolume, VolumeRollbackSpecification.VolumeName.DisplayName));
                }

                // No match and not inaccessible means the specification names a volume that is not
                // on this system.
                throw new ArgumentException(SafeFormatter.Format(CultureInfo.CurrentCulture, RollbackLocalization.IncorrectVolumeIdentifier, VolumeRollbackSpecification.VolumeName.DisplayName));
            }

            return volume;
        }

        /// <summary>
        /// Handles TevoLib exception. If exception shows controlled failure prepares required information.
        /// If happended exception does not represent any controlled failure situation, exception is rethrown
        /// to be logged by caller catch block.
        /// </summary>
        /// <param name="tevoLibraryErrorException">TevoLibrary exception thrown during restore</param>
        protected void HandleTevoLibException(TevoLibraryErrorException tevoLibraryErrorException)
        {
            // Only the cancel and no-space codes are turned into dedicated failure reasons. Every
            // other code keeps the original TevoLib exception as the FailureReason. No branch
            // rethrows.
            switch (tevoLibraryErrorException.ErrorCode)
            {
                case OperationCanceledErrorCode:
                    _logger.ErrorException(tevoLibraryErrorException, "Rollback for volume '{0}' has been canceled", VolumeRollbackSpecification.VolumeName.GuidName);
                    State = RollbackState.Canceled;
                    // Cancellation is reported as OperationCanceledException tied to this
                    // rollback's token, so callers can match it against their own token.
                    FailureReason = new OperationCanceledException(_cancellationToken);
                    break;

                case NotEnoughSpaceErrorCode:
                    _logger.ErrorException(tevoLibraryErrorException, "Rollback for volume '{0}' has failed: there is not enough space", VolumeRollbackSpecification.VolumeName.GuidName);
                    // Fresh metadata is read so the message shows the target's current capacity.
                    // Single throws if the target volume is gone. In that case State stays
                    // unchanged, because it is set only after this block.
                    using (var storageMetadata = _storageService.GetMetadata(false, false, false, false))
                    {
                        var volume = storageMetadata.Volumes.Single(x => x.Name.GuidName == VolumeRollbackSpecification.VolumeName.GuidName);
                        // The last argument is the shortfall. For example, a 500 GB source on a
                        // 400 GB target reports 100 GB. Both values are unsigned, so if the target
                        // is larger than the source, the subtraction wraps around to a very large
                        // number.
                        var message = SafeFormatter.Format(
                            RollbackLocalization.Culture,
                            RollbackLocalization.TevoLibErrorMessageTemplate,
                            volume.Name,
                            VolumeRollbackSpecification.SourceVolumeName,
                            volume.Capacity,
                            VolumeRollbackSpecification.SourceVolumeCapacity,
                            VolumeRollbackSpecification.SourceVolumeCapacity - volume.Capacity);
                        FailureReason = new NotEnoughSpaceException(message, tevoLibraryErrorException);
                    }

                    // State is set after FailureReason, so anyone who sees Failed also finds the
                    // no-space reason.
                    State = RollbackState.Failed;
                    break;

                default:
                    _logger.ErrorException(tevoLibraryErrorException, "Rollback for volume '{0}' has failed with TevoLib exception", VolumeRollbackSpecification.VolumeName.GuidName);
                    State = RollbackState.Failed;
                    FailureReason = tevoLibraryErrorException;
                    break;
            }
        }

        /// <summary>
        /// Corrects volume size after restore. When restoring miniVdisk there are several cases when volume size can't be restored to
        /// correct size. For example, if actual size in sectors is less than miniVDisk's drivers expect (BPS * SPT * TPC * disk size in tracks)
        /// or if miniVDisk's disk size reported to disk driver is incorrect. In such cases volume size should be corrected after restore.
        /// </summary>
        /// <param name="originalFormattedVolumeCapacityInSectors">The original formatted volume capacity in sectors.</param>
        /// <param name="flags">Rollback flags</param>
        protected void CorrectVolumeSizeAndCleanDriverLogs(ulong originalFormattedVolumeCapacityInSectors, uint flags)
        {
            using (var storageMetadata = StorageService.GetMetadata(false, false, false, false))
            {
                // Size correction runs before the disk and driver state below are read, so the
                // checks that follow use the same metadata snapshot taken at the start.
                CorrectVolumeSizeAfterRollback(originalFormattedVolumeCapacityInSectors, storageMetadata);

                // Only the first disk of the volume is used for sector size and partition style. A
                // volume spanning several disks is judged by that first disk alone.
                var disk = GetVolumeMetadata(storageMetadata).Disks.First();

                // Delta recovery is treated the same as full recovery for this decision.
                var isFullRecovery = (flags & FullRecoveryFlag) == FullRecoveryFlag || (flags & DeltaRecoveryFlag) == DeltaRecoveryFlag;
                var usePreviousWrites = (flags & UsePreviousWritesFlag) == UsePreviousWritesFlag;
                // A target with an unknown or uninitialized partition style counts as matching
                // only when the source has a known style. Two unknown styles do not match through
                // this branch, although they still match through the equality check.
                var targetSameOrUnknownPartitionStyleAsSource = (disk.PartitionStyle == VolumeRollbackSpecification.SourceVolumePartitionStyle ||
                                                            (disk.PartitionStyle == PartitionStyle.Unknown &&
                                                            VolumeRollbackSpecification.SourceVolumePartitionStyle != PartitionStyle.Unknown));

                var isVolumeDirty = !IsVolumeClean(storageMetadata);

                _logger.Debug("Full or delta recovery is {0}\tUse previous writes is {1}\tTarget partition style is {2}\tSource partition style is {3}\n" +
                            "Volume is dirty {4}\tRollback flags are {5}", isFullRecovery, usePreviousWrites, disk.PartitionStyle,
                            VolumeRollbackSpecification.SourceVolumePartitionStyle, isVolumeDirty, flags);
                // All four conditions must hold. The recovery must be full or delta, and it must
                // not reuse previous writes. The partition style must match or be unknown on the
                // target. The volume must currently be dirty. Any other combination leaves the
                // driver state as the restore left it.
                var isFullRecoveryFromScratch = isFullRecovery && !usePreviousWrites &&
                                                targetSameOrUnknownPartitionStyleAsSource &&
                                                isVolumeDirty;

                // Driver logs are only reset when the source fits within the formatted target. For
                // example, with a 1,073,741,824-byte source and 512-byte sectors, the source is
                // 2,097,152 sectors. Logs are reset only if
                // originalFormattedVolumeCapacityInSectors is at least that. A larger source
                // leaves the volume dirty, so the next snapshot is not incremental. The division
                // truncates, so a partial trailing sector is not counted.
                if (isFullRecoveryFromScratch && VolumeRollbackSpecification.SourceVolumeCapacity / disk.BytesPerSector <= originalFormattedVolumeCapacityInSectors)
                {
                    _logger.Info("The volume {0} was restored from scratch, so we delete driver logs and mark it clean to make next snap incremental.",
                            VolumeRollbackSpecification.VolumeName.GuidName);
                    // The volume must be marked clean before logging is re-enabled. Logging
                    // resumes from the specification's epoch, so the next snapshot can be
                    // incremental.
                    TevoLibWrapper.SetVolumeShutdownStateClean(VolumeRollbackSpecification.VolumeName.GuidName);

                    // Logging is turned back on only when it is currently off and the caller has
                    // not set the flag asking for logging to stay disabled after restore.
                    if (!IsLoggingEnabled(storageMetadata) && (flags & DisableLoggingOnVolumeAfterRestoreFlag) == 0)
                    {
                        _logger.Debug("Volume logging should be enabled for {0} epoch {1}",
                            VolumeRollbackSpecification.VolumeName.GuidName, VolumeRollbackSpecification.Epoch);
                        TevoLibWrapper.EnableVolumeLogging(VolumeRollbackSpecification.VolumeName.GuidName, VolumeRollbackSpecification.Epoch, false);
                    }
                }
            }
        }

        /// <summary>
        /// Performs volume rollback postprocessing steps. This methods doesn't make anything in Homeostasis version.
        /// </summary>
        protected void TryPostprocessBootVolume()
        {
            return;
        }

        /// <summary>
        /// Try to remove vss files from system volume on target server.
        /// </summary>
        protected void TryRemoveRedundantVssFiles()
        {
            // A null list means there is nothing to remove. An empty list goes on to take the
            // privileges and loops zero times.
            if (_volumeRollbackSpecification.ShadowCopyFiles == null)
            {
                _logger.Trace("There is no vss files to delete");
                return;
            }
            // Backup, restore and manage-volume privileges are all held while deleting. They are
            // released in reverse order when the using blocks end.
            using (Privileges.Enable(PrivilegeName.SE_BACKUP))
            {
                using (Privileges.Enable(PrivilegeName.SE_RESTORE))
                {
                    using (Privileges.Enable(PrivilegeName.SE_MANAGE_VOLUME))
                    {
                        foreach (var vssFile in _volumeRollbackSpecification.ShadowCopyFiles)
                        {
                            if (File.Exists(vssFile))
                            {
                                try
                                {
                                    // A failed delete is logged and does not stop the remaining
                                    // files or the rollback. A file that is missing is only warned
                                    // about.
                                    File.Delete(vssFile);
                                    _logger.Debug("Vss file {0} has been deleted while performing rollback", vssFile);
                                }
                                catch (Exception e)
                                {
                                    _logger.WarnException(e, "Can not delete vss file {0}", vssFile);
                                }
                            }
                            else
                            {
                                _logger.Warn("Vss file {0} is not found. Skipping its deletion", vssFile);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Updates quota state depending on Volume Rollback Specification
        /// </summary>
        protected void RestoreQuotaStateIfNeeded()
        {
            // QuotaState is written directly as the file-system control flags. Any state other
            // than NoQuota triggers the update.
            if (VolumeRollbackSpecification.QuotaState != QuotaState.Disabled)
            {
                _logger.Debug("Volume quota was enabled on the source for {0} will re-enable it for target volume.", RestoredVolume);
                try
                {
                    using (var volumeHandle = _win32.OpenVolume(new VolumeName(RestoredVolume)))
                    {
                        var fileFsControlInformation = _win32.GetFileVolumeControlInfo(volumeHandle.SafeFileHandle);
                        // Flags are written only when they differ, so a matching state causes no
                        // write to the volume.
                        if (fileFsControlInformation.FileSystemControlFlags != (uint)VolumeRollbackSpecification.QuotaState)
                        {
                            fileFsControlInformation.FileSystemControlFlags = (uint)VolumeRollbackSpecification.QuotaState;
                            _win32.SetFileVolumeControlInfo(volumeHandle.SafeFileHandle, fileFsControlInformation);
                        }
                    }
                }
                catch (Exception e)
                {
                    // Quota problems are logged and never fail the rollback.
                    _logger.ErrorException(e, "Unable to change quota for volume {0}", RestoredVolume);
                }
            }
        }

        /// <summary>
        /// Reads volume capacity in sectors
        /// </summary>
        /// <param name="storageMetadata">Storage metadata</param>
        /// <returns>The size of the volume in sectors</returns>
        protected ulong ReadVolumeCapacityInSectors(IStorageMetadata storageMetadata)
        {
            var volume = GetVolumeMetadata(storageMetadata);
            var disk = volume.Disks.First();
            // Integer division: for example, 1,000,000,000 bytes with 512-byte sectors gives
            // 1,953,125 sectors, and any remainder is dropped. A BytesPerSector of zero throws
            // DivideByZeroException.
            return volume.Capacity / disk.BytesPerSector;
        }

        /// <summary>
        /// Reads volume RawPartitionTotalSize in sectors
        /// </summary>
        /// <param name="storageMetadata">Storage metadata</param>
        /// <returns>The size of the volume in sectors</returns>
        protected ulong ReadVolumeRawPartitionTotalSizeInSectors(IStorageMetadata storageMetadata)
        {
            var volume = GetVolumeMetadata(storageMetadata);
            // Looks up the volume metadata a second time. It returns the same volume as the line
            // above, and the lookup throws in the same cases.
            var disk = GetVolumeMetadata(storageMetadata).Disks.First();
            return volume.RawPartitionTotalSize / disk.BytesPerSector;
        }

        /// <summary>
        /// Corrects volume size after restore. If actual volume size was restored, odd and small capacity may be here
        /// after rollback. That's because successfull rollback will require either driver or device restart to refresh information
        /// about its new size. Here we run correction after device restart. The part of code also resolves another issue when the restored
        /// size of the volume is less than expected. That may happen when:
        /// 1) You restore miniVdisk using Blocksize value not less than 8.
        /// 2) You restore volume which has physical size not a multiple of (512 * blockSize).
        /// 3) drivers doesn't report physical size correctly.
        /// </summary>
        /// <param name="originalFormattedVolumeCapacityInSectors">The original formatted volume capacity in sectors.</param>
        /// <param name="storageMetadata">Storage metadata</param>
        protected void CorrectVolumeSizeAfterRollback(ulong originalFormattedVolumeCapacityInSectors, IStorageMetadata storageMetadata)
        {
            // This only ever grows the volume, never shrinks it. Capacity is truncated to whole
            // sectors, so a volume a fraction of a sector short is not extended.
            if (ReadVolumeCapacityInSectors(storageMetadata) < originalFormattedVolumeCapacityInSectors)
            {
                try
                {
                    _win32.ExtendVolume(RestoredVolume, originalFormattedVolumeCapacityInSectors);
                    _logger.Debug("Successfully corrected capacity of the volume '{0}'. " +
                                       "New capacity in sectors '{1}'",
                                       RestoredVolume, originalFormattedVolumeCapacityInSectors);
                }
                catch (Win32ApiFailedException e)
                {
                    // An extend failure is logged and swallowed, so the rollback goes on with the
                    // smaller volume. Only Win32ApiFailedException is caught. Any other exception
                    // reaches the caller.
                    _logger.WarnException(e, "Failed while extending volume {0}. This might occur due to free space absence on the disk", RestoredVolume);
                }
            }
        }

        /// <summary>
        /// Internal implementation of disk recovery
        /// </summary>
        protected virtual void DoRollbackInternal()
        {
            using (var storageMetadata = _storageService.GetMetadata(false, true, true, false))
            {
                DoRollbackInternal(storageMetadata);
            }
        }

        /// <summary>
        /// Disable volume logging
        /// </summary>
        /// <param name="storageMetadata">The metadata.</param>
        protected void DisableVolumeLogging(IStorageMetadata storageMetadata)
        {
            var volumeName = VolumeRollbackSpecification.VolumeName;

            _logger.Debug("Disable volume logging. Volume display name: <{0}>, GUID: <{1}>", volumeName.DisplayName, volumeName.GuidName);

            // Every driver call below opens the volume with VSS use enabled exactly when the
            // specification does not mark the volume unsuitable for VSS. Each call opens and
            // disposes its own handle.
            using (var volume = _driversService.OpenVolume(volumeName, storageMetadata, !_volumeRollbackSpecification.IsNotSuitableForVss))
            {
                // Disable is called only when logging is on, so calling this method repeatedly
                // does not repeat the driver call.
                if (volume.IsEnabled)
                {
                    volume.Disable();
                }
            }
        }

        /// <summary>
        /// Enables logging on target volume
        /// </summary>
        /// <param name="storageMetadata">The metadata.</param>
        protected void EnableVolumeLogging(IStorageMetadata storageMetadata)
        {
            var volumeName = VolumeRollbackSpecification.VolumeName;

            _logger.Debug("Enable volume logging. Volume display name: <{0}>, GUID: <{1}>", volumeName.DisplayName, volumeName.GuidName);

            using (var volume = _driversService.OpenVolume(volumeName, storageMetadata, !_volumeRollbackSpecification.IsNotSuitableForVss))
            {
                // Enable is called only when logging is off, which keeps repeat calls from
                // reaching the driver.
                if (!volume.IsEnabled)
                {
                    volume.Enable();
                }
            }
        }

        /// <summary>
        /// Deletes volume logs and marks volume as clean
        /// </summary>
        /// <param name="storageMetadata">The metadata.</param>
        protected void DeleteVolumeLogsAndMarkClean(IStorageMetadata storageMetadata)
        {
            var volumeName = VolumeRollbackSpecification.VolumeName;

            _logger.Debug("Delete driver logs and mark volume clean. Volume display name: <{0}>, GUID: <{1}>", volumeName.DisplayName, volumeName.GuidName);

            using (var volume = _driversService.OpenVolume(volumeName, storageMetadata, !_volumeRollbackSpecification.IsNotSuitableForVss))
            {
                volume.DeleteLogsAndMarkClean();
            }
        }

        /// <summary>
        /// Changes UEFI volume driver metadata
        /// </summary>
        /// <param name="newEpochNumber">The new epoch number to write.</param>
        /// <param name="previousEpochNumber">The previous epoch number to write.</param>
        /// <param name="restoredEpochNumber">The restored epoch number to write.</param>
        /// <param name="logFilePath">The driver log file path to write.</param>
        /// <param name="storageMetadata">The metadata.</param>
        protected void ChangeUefiVolumeDriverMetadata(uint? newEpochNumber, uint? previousEpochNumber, uint? restoredEpochNumber, string logFilePath, IStorageMetadata storageMetadata)
        {
            var volumeName = VolumeRollbackSpecification.VolumeName;

            using (var volume = _driversService.OpenVolume(volumeName, storageMetadata, !_volumeRollbackSpecification.IsNotSuitableForVss))
            {
                volume.ChangeDriverMetadata(newEpochNumber, previousEpochNumber, restoredEpochNumber, logFilePath);
            }
        }

        /// <summary>
        /// Determines whether the volume is clean
        /// </summary>
        /// <param name="storageMetadata">The metadata.</param>
        /// <returns></returns>
        protected bool IsVolumeClean(IStorageMetadata storageMetadata)
        {
            var volumeName = VolumeRollbackSpecification.VolumeName;

            using (var volume = _driversService.OpenVolume(volumeName, storageMetadata, !_volumeRollbackSpecification.IsNotSuitableForVss))
            {
                return volume.IsClean;
            }
        }

        /// <summary>
        /// Determines whether the logging is enabled
        /// </summary>
        /// <param name="storageMetadata">The metadata.</param>
        /// <returns></returns>
        protected bool IsLoggingEnabled(IStorageMetadata storageMetadata)
        {
            var volumeName = VolumeRollbackSpecification.VolumeName;

            using (var volume = _driversService.OpenVolume(volumeName, storageMetadata, !_volumeRollbackSpecification.IsNotSuitableForVss))
            {
                return volume.IsEnabled;
            }
        }

        /// <summary>
        /// Determines whether this is CSV volume
        /// </summary>
        /// <returns></returns>
        protected bool IsCsvRollback()
        {
            return TevoLibWrapper.CsvIsPathOnSharedVolume(VolumeRollbackSpecification.VolumeName.GuidName);
        }

        /// <summary>
        /// Determines if the volume is suitable for VSS operations
        /// </summary>
        /// <returns>True of false</returns>
        protected bool IsSuitableForVss()
        {
            var volumeName = VolumeRollbackSpecification.VolumeName;

            // Compares full VolumeName values with ==, not GuidName alone. Whether that matches
            // the GuidName comparison used elsewhere depends on how VolumeName defines equality.
            Func<IVolumeMetadata, bool> findVolumeMetadata = v => v.Name == volumeName;

            using (var metadata = _storageService.GetMetadata(false, true, true, false))
            {
                var volumeMetadata = metadata.Volumes.SingleOrDefault(findVolumeMetadata);
                if (volumeMetadata != null)
                {
                    return !volumeMetadata.IsNotSuitableForVss;
                }
            }

            // A volume missing from the metadata is treated as unsuitable for VSS. SingleOrDefault
            // throws if the name matches more than one volume.
            return false;
        }

        /// <summary>
        /// Checks if the target volume is read-only
        /// </summary>
        /// <param name="metadata">Metadata</param>
        /// <exception cref="VolumeIsReadOnlyException"/>
        protected void CheckReadOnlyVolume(IStorageMetadata metadata)
        {
            var volumeName = VolumeRollbackSpecification.VolumeName;
            var volumeMetadata = metadata.Volumes.SingleOrDefault(v => v.Name == volumeName);
            // A volume missing from the metadata passes this check. Only a volume that is found
            // and read-only stops the rollback.
            if (volumeMetadata != null && volumeMetadata.IsReadOnly)
            {
                throw new VolumeIsReadOnlyException(SafeFormatter.Format(RollbackLocalization.Culture, RollbackLocalization.VolumeIsReadOnlyAndCannotBeRollback, volumeMetadata.Name));
            }
        }

        /// <summary>
        /// Formats target volume if needed
        /// </summary>
        protected void FormatTargetVolumeIfNeeded()
        {
            return;
        }

        /// <summary>
        /// Logs current driver information for a given volume with caller provided log message
        /// </summary>
        /// <param name="storageMetadata">Current storage metadata</param>
        /// <param name="volumeName">VolumeName represeting target volume</param>
        /// <param name="text">Log text</param>
        protected void LogVolumeInformation(IStorageMetadata storageMetadata, VolumeName volumeName, string text)
        {
            // The text is used as a format string whose {0} receives the driver information, so
            // any other braces in it must be escaped.
            _logger.Debug(text, GetVolumeDriverInformationString(volumeName, storageMetadata));
        }

        /// <summary>
        /// Get volume information to display
        /// </summary>
        /// <param name="volumeName">Volume name</param>
        /// <param name="storageMetadata">Storage metadata</param>
        /// <returns>String with information to display</returns>
        protected string GetVolumeDriverInformationString(VolumeName volumeName, IStorageMetadata storageMetadata)
        {
            string volumeDriverInformationString;
            using (var driverVolume = _driversService.OpenVolume(volumeName, storageMetadata, !_volumeRollbackSpecification.IsNotSuitableForVss))
            {
                // A raw volume has no file system, so driver metadata is not read for it and a
                // fixed message is returned instead.
                if (driverVolume is RawDriverVolume)
                {
                    volumeDriverInformationString =
                        string.Format(CultureInfo.InvariantCulture,
                            "Volume '{0}' does not have valid file system so driver information is not available for it", volumeName);
                }
                else
                {
                    var driverVolumeMetadata = driverVolume.GetDriverVolumeMetadata();
                    const string LogInformationFormat = "Volume '{0}' has the following driver information:\n" +
                                                        "Driver ID: '{1}'\n" +
                                                        "Epoch number: '{2}'\n" +
                                                        "Previous epoch number: '{3}'\n" +
                                                        "Restored epoch number: '{4}'\n" +
                                                        "Clean: '{5}'\n" +
                                                        "Enabled: '{6}'";

                    volumeDriverInformationString = string.Format(CultureInfo.InvariantCulture, LogInformationFormat,
                        volumeName,
                        driverVolumeMetadata.Id,
                        driverVolumeMetadata.EpochNumber,
                        driverVolumeMetadata.PreviousEpochNumber,
                        driverVolumeMetadata.RestoredEpochNumber,
                        driverVolumeMetadata.IsClean,
                        driverVolumeMetadata.IsEnabled);
                }
            }

            return volumeDriverInformationString;
        }

        /// <summary>
        /// Marks all protected driver files (hiberfil.sys, pagefile.sys) as dirty
        /// for WMC hosted Hyper V virtual machines. This is required to schedule a full CBT push
        /// for volumes hosting protected files which have not beed flushed
        /// during VM start failure and hypervisor power off.
        /// </summary>
        protected void MarkHyperVProtectedFilesDirty(VolumeName volumeName)
        {
            _fileFilterDriverApi.MarkProtectedFilesDirty(volumeName);
        }

        private static Guid ExtractDriverVolumeIdFromImageFile(string imageFile)
        {
            const int driverIdPositionFromEnd = 2;
            // Z_VD#2:B33479CA-8702-4F22-AB8F-F0F83F8A839D#:image140f5b5705294527a484b26d7cc50d13
            // takes B33479CA-8702-4F22-AB8F-F0F83F8A839D part which is volume driver id
            var imageFileParts = imageFile.Split(new[] { '#', ':' }, StringSplitOptions.RemoveEmptyEntries);
            // Splits on both '#' and ':' and takes the second-to-last part, so the image file must
            // end with "#<guid>#:<name>" or similar. The final element is the trailing name, and
            // the one before it is the driver id. If the string has fewer than two parts, the
            // index is out of range. If that part is not a GUID, Guid.Parse throws
            // FormatException.
            return Guid.Parse(imageFileParts[imageFileParts.Length - driverIdPositionFromEnd]);
        }
    }
}
