/*
 * Keeps an in-memory list of disks, volumes and inaccessible volume names, which subclasses fill
 * inside PerformRefresh through AddDisk, AddVolume and AddInaccessibleVolume, and shows them to
 * callers as read-only views. Refresh only logs and hands off to the abstract PerformRefresh;
 * emptying the lists is left to ClearDiskAndVolumes. TryCollectCustomVolumes reads the partition
 * layout of every disk already in Disks, so disks must be added first. It sorts GPT and MBR
 * partitions into UEFI, recovery and EISA groups and pairs each with a hard-disk volume device
 * whose single extent has the same starting offset and disk number. It then wraps each pair in
 * volume metadata, which AddVolume keeps only if its GUID name is new. PrettyPrint renders all of
 * this as an indented text dump that turns errors into text instead of throwing.
 */
namespace Replay.Common.Implementation.Storage
{
    using System;
    using System.Collections.Generic;
    using System.Diagnostics;
    using System.Globalization;
    using System.Linq;
    using System.Text;
    using Contracts;
    using Contracts.Metadata.Storage;
    using Contracts.Storage;
    using Contracts.Storage.Win32Api;
    using Contracts.TevoLib;
    using Contracts.Utilities.Converters;
    using Contracts.Win32Api;
    using Contracts.WmiApi;
    using Logging;
    using Localization.Base.Contracts;
    using Common.Containers.Implementation.Buffers;

    /// <summary>
    /// <see cref="StorageMetadataBase"/> contains a collection disk and volumes metadata. 
    /// </summary>
    public abstract class StorageMetadataBase : IStorageMetadata
    {
        /// <summary>
        /// All the logic associated with this class is limited to single thread
        /// Therefore, if there is a potential to make this class as thread safe or
        /// make its readonly collections thread safe should be considered.
        /// </summary>
        protected readonly List<IVolumeMetadata> VolumesInternal = new List<IVolumeMetadata>();

        /// <summary>
        /// Collection of <see cref="VolumeName"/> that are disabled.
        /// All the logic associated with this class is limited to single thread
        /// Therefore, if there is a potential to make this class as thread safe or
        /// make its readonly collections thread safe should be considered.
        /// </summary>
        protected readonly List<VolumeName> InaccessibleVolumesInternal = new List<VolumeName>();

        /// <summary>
        /// Static, so every instance and subclass writes to the same class logger.
        /// </summary>
        private static readonly ILogger _logger = LoggerFactory.Instance.GetCurrentClassLogger();

        /// <summary>
        /// Filled only through AddDisk, which, unlike AddVolume, does not skip duplicates.
        /// </summary>
        private readonly List<IDiskMetadata> _disks = new List<IDiskMetadata>();
        /// <summary>
        /// Stays null when no factory is passed, so code reading Value must check for null first.
        /// </summary>
        private readonly Lazy<IWmiWrapper> _wmiWrapper;

        /// <summary>
        /// Initializes a new instance of the <see cref="StorageMetadataBase"/> class.
        /// </summary>
        /// <param name="storageService">Storage service that is associated with this storage metadata</param>
        /// <param name="win32">Win32 API impl</param>
        /// <param name="driverApi"><see cref="ITevoLibWrapper"/> driver API wrapper</param>
        /// <param name="wmiWrapperFactory"><see cref="IWmiWrapperFactory"/> WMI API wrapper</param>
        protected StorageMetadataBase(IStorageService storageService, IWin32 win32, ITevoLibWrapper driverApi, IWmiWrapperFactory wmiWrapperFactory)
        {
            // The dependencies are stored as given, with no null checks.
            DriverApi = driverApi;
            StorageService = storageService;
            Win32 = win32;

            if (wmiWrapperFactory != null)
            {
                // Passing the Create method group defers building the WMI wrapper until Value is
                // first read.
                _wmiWrapper = new Lazy<IWmiWrapper>(wmiWrapperFactory.Create);
            }
        }

        /// <summary>
        /// Finalizes an instance of the StorageMetadataBase class
        /// </summary>
        ~StorageMetadataBase()
        {
            // Passing false tells overrides of Dispose(bool) that they run from the finalizer,
            // where managed objects must not be touched.
            Dispose(false);
        }

        /// <summary>
        /// Gets the storage service that is associated with this storage metadata
        /// </summary>
        public IStorageService StorageService { get; private set; }

        /// <summary>
        /// Gets the list of all disks
        /// </summary>
        public ICollection<IDiskMetadata> Disks
        {
            // AsReadOnly returns a wrapper over the live list, so callers see later adds and
            // clears, and any attempt to change it through ICollection throws
            // NotSupportedException.
            get { return _disks.AsReadOnly(); }
        }

        /// <summary>
        /// Gets the list of all volumes.
        /// </summary>
        public ICollection<IVolumeMetadata> Volumes
        {
            get { return VolumesInternal.AsReadOnly(); }
        }

        /// <summary>
        /// Gets the list of all inaccessible volumes.
        /// </summary>
        public ICollection<VolumeName> InaccessibleVolumes
        {
            get { return InaccessibleVolumesInternal.AsReadOnly(); }
        }

        /// <summary>
        /// Gets the winapi object
        /// </summary>
        protected IWin32 Win32 { get; private set; }

        /// <summary>
        /// Gets driver API wrapper object
        /// </summary>
        protected ITevoLibWrapper DriverApi { get; private set; }

        /// <summary>
        /// Removes a volume from the volume collection
        /// </summary>
        public void RemoveVolume(IVolumeMetadata volume)
        {
            // Contains relies on the equality of IVolumeMetadata, so only a volume equal to a
            // stored one is accepted; anything else throws instead of being ignored.
            if (!VolumesInternal.Contains(volume))
            {
                throw new ArgumentException(StorageLocalization.TheExistingVolumeMetadataIsNotAssociatedWithThisStorage);
            }

            // List.Remove drops only the first equal entry.
            VolumesInternal.Remove(volume);
        }

        /// <summary>
        /// Resets all cached metadata and makes it refresh
        /// </summary>
        public void Refresh(bool includeReplayVirtualDisks, bool includeNonSnapableVolumes, bool force = false, bool autoMount = false)
        {
            _logger.Trace("Refreshing storage metadata...");
            // Note the argument order: force moves to the front when passed to PerformRefresh, so
            // overrides must read their parameters in that order. Nothing is cleared here;
            // PerformRefresh is responsible for calling ClearDiskAndVolumes when it repopulates.
            this.PerformRefresh(force, includeReplayVirtualDisks, includeNonSnapableVolumes, autoMount);
        }

        /// <summary>
        /// Release disk metadata and volumes collections
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            // Suppressing finalization stops the finalizer from running Dispose(false) later on an
            // object that is already disposed.
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Dump all the disks and volumes to a string to print for debugging
        /// </summary>
        /// <returns>The string that contains the disks and volumes</returns>
        public string PrettyPrint()
        {
            // Each line is produced through GenerateString, which turns a failing property into an
            // error line. The outer try only catches failures raised outside those generators,
            // such as enumerating a volume's Disks.
            var stringBuilder = new StringBuilder();
            try
            {
                stringBuilder.AppendLine(StorageLocalization.StorageMetadata);
                stringBuilder.AppendLine(GenerateString(1, () => SafeFormatter.Format(StorageLocalization.Culture, StorageLocalization.StorageService, StorageService.GetType())));
                stringBuilder.AppendLine(GenerateString(1, () => { return StorageLocalization.Volumes; }));

                foreach (var volume in VolumesInternal)
                {
                    // The local copy gives each lambda its own captured item.
                    var innerVolume = volume;
                    stringBuilder.AppendLine(GenerateString(2, () => innerVolume.Name.ToString()));
                    stringBuilder.AppendLine(GenerateString(3, () => SafeFormatter.Format(StorageLocalization.Culture, StorageLocalization.Name, innerVolume.Name)));
                    stringBuilder.AppendLine(GenerateString(3, () => SafeFormatter.Format(StorageLocalization.Culture, StorageLocalization.DeviceName, innerVolume.DeviceName)));
                    stringBuilder.AppendLine(GenerateString(3, () => SafeFormatter.Format(StorageLocalization.Culture, StorageLocalization.SerialNumber, innerVolume.SerialNumber)));
                    stringBuilder.AppendLine(GenerateString(3, () => SafeFormatter.Format(StorageLocalization.Culture, StorageLocalization.PrimaryMountPoint, innerVolume.PrimaryMountPoint)));
                    stringBuilder.AppendLine(GenerateString(3, () => SafeFormatter.Format(StorageLocalization.Culture, StorageLocalization.Label, innerVolume.Label)));
                    stringBuilder.AppendLine(GenerateString(3, () => SafeFormatter.Format(StorageLocalization.Culture, StorageLocalization.DisplayName, innerVolume.DisplayName)));
                    // Size lines pass the raw byte count and the ByteCount.Format text, so the
                    // template shows both forms.
                    stringBuilder.AppendLine(GenerateString(3, () => SafeFormatter.Format(StorageLocalization.Culture, StorageLocalization.Capacity, innerVolume.Capacity, ByteCount.Format(innerVolume.Capacity))));
                    stringBuilder.AppendLine(GenerateString(3, () => SafeFormatter.Format(StorageLocalization.Culture, StorageLocalization.FreeSpace, innerVolume.FreeSpace, ByteCount.Format(innerVolume.FreeSpace))));
                    stringBuilder.AppendLine(GenerateString(3, () => SafeFormatter.Format(StorageLocalization.Culture, StorageLocalization.AllocationUnitSize, innerVolume.AllocationUnitSize, ByteCount.Format(innerVolume.AllocationUnitSize))));
                    stringBuilder.AppendLine(GenerateString(3, () => SafeFormatter.Format(StorageLocalization.Culture, StorageLocalization.RawPartitionTotalSize, innerVolume.RawPartitionTotalSize, ByteCount.Format(innerVolume.RawPartitionTotalSize))));
                    stringBuilder.AppendLine(GenerateString(3, () => SafeFormatter.Format(StorageLocalization.Culture, StorageLocalization.Boot, innerVolume.IsBoot)));
                    stringBuilder.AppendLine(GenerateString(3, () => SafeFormatter.Format(StorageLocalization.Culture, StorageLocalization.System, innerVolume.IsSystem)));
                    stringBuilder.AppendLine(GenerateString(3, () => StorageLocalization.DiskContainingAllOrPartOfTheVolume));

                    // This enumeration runs outside GenerateString, so an exception here reaches
                    // the outer catch and ends the dump at this point.
                    foreach (var disk in innerVolume.Disks)
                    {
                        var innerDisk = disk;
                        stringBuilder.AppendLine(GenerateString(4, () => innerDisk.Name));
                    }

                    // A blank line separates one volume block from the next.
                    stringBuilder.AppendLine();
                }

                stringBuilder.AppendLine(GenerateString(1, () => StorageLocalization.Disks));

                foreach (var disk in _disks)
                {
                    var innerDisk = disk;
                    stringBuilder.AppendLine(GenerateString(2, () => innerDisk.Name));
                    stringBuilder.AppendLine(GenerateString(3, () => SafeFormatter.Format(StorageLocalization.Culture, StorageLocalization.DiskId, innerDisk.Id)));
                    stringBuilder.AppendLine(GenerateString(3, () => SafeFormatter.Format(StorageLocalization.Culture, StorageLocalization.DiskNumber, innerDisk.Number)));
                    stringBuilder.AppendLine(GenerateString(3, () => SafeFormatter.Format(StorageLocalization.Culture, StorageLocalization.PartitionStyle, innerDisk.PartitionStyle)));
                    stringBuilder.AppendLine(GenerateString(3, () => SafeFormatter.Format(StorageLocalization.Culture, StorageLocalization.DiskCapacity, innerDisk.Capacity, ByteCount.Format(innerDisk.Capacity))));
                    stringBuilder.AppendLine(GenerateString(3, () => SafeFormatter.Format(StorageLocalization.Culture, StorageLocalization.BytesPerSector, innerDisk.BytesPerSector, ByteCount.Format(innerDisk.BytesPerSector))));

                    // GetVolumes runs inside the generator, so a failure there produces an error
                    // line for this disk only. Display names are joined with commas and no spaces,
                    // and a disk with no volumes yields an empty list.
                    var innerLine = GenerateString(
                        indentLevel: 3,
                        generator: () => SafeFormatter.Format(
                            StorageLocalization.Culture,
                            StorageLocalization.VolumesOnThisDisk,
                            string.Join(",", innerDisk.GetVolumes().Select(x => x.DisplayName).ToArray())));
                    stringBuilder.AppendLine(innerLine);
                    stringBuilder.AppendLine();
                }
            }
            catch (Exception e)
            {
                // The partial dump built so far is kept and the exception text is appended, so the
                // caller gets text instead of an exception.
                stringBuilder.AppendLine();
                stringBuilder.AppendLine(StorageLocalization.ExceptionThrownWhileBuildingString);
                stringBuilder.AppendLine(e.ToString());
            }

            return stringBuilder.ToString();
        }

        /// <summary>
        /// Performs subclass metadata refresh
        /// </summary>
        protected abstract void PerformRefresh(bool force, bool includeReplayVirtualDisks, bool includeNonSnapableVolumes, bool autoMount);

        /// <summary>
        /// Add a disk to disk collection
        /// </summary>
        protected void AddDisk(IDiskMetadata diskMetadata)
        {
            // Appends without checking for duplicates or null.
            _disks.Add(diskMetadata);
        }

        /// <summary>
        /// Add a volume to volume collection
        /// </summary>
        protected void AddVolume(IVolumeMetadata volume)
        {
            // Prevent duplicate volumes from being added.
            if (VolumesInternal.All(x => x.Name.GuidName != volume.Name.GuidName))
            {
                // Deduplication compares GuidName only. For example, if a volume whose GuidName is
                // already stored is added again, it is silently dropped even when its other
                // properties differ, so the first volume added wins.
                VolumesInternal.Add(volume);
            }
        }

        /// <summary>
        /// Adds volumes to inaccessible volume collection
        /// </summary>
        protected void AddInaccessibleVolume(VolumeName volumeName)
        {
            // Appends without checking for duplicates.
            InaccessibleVolumesInternal.Add(volumeName);
        }

        /// <summary>
        /// Release disk metadata and volumes collections
        /// </summary>
        protected void ClearDiskAndVolumes()
        {
            // All three lists are emptied together. Because the Add methods append, repopulating
            // without this call would keep stale entries, and AddVolume would even reject new
            // volumes whose GUID name matches a stale one.
            _disks.Clear();
            VolumesInternal.Clear();
            InaccessibleVolumesInternal.Clear();
        }

        /// <summary>
        /// Perform UEFI, Recovery, and EISA volume detection
        /// </summary>
        protected virtual void TryCollectCustomVolumes(IEnumerable<string> hardDiskVolumes)
        {
            // Any exception from classification or collection is logged and swallowed. Volumes
            // added before the failure stay in the collection, and the groups after the failing
            // step are not collected.
            try
            {
                // One stopwatch times each phase: Restart resets it before each phase and Stop
                // freezes Elapsed so the logged value is that phase alone.
                var sw = new Stopwatch();
                sw.Start();
                sw.Restart();

                // Classify volumes/partitions
                IList<GptPartition> uefiGptPartitions;
                IList<GptPartition> recoveryGptPartitions;
                IList<MbrPartition> recoveryMbrPartitions;
                IList<MbrPartition> eisaMbrPartitions;
                // Classification must come first because it fills in the device name and disk
                // extent that the collectors below pass to the volume metadata.
                PreparePartitionCollections(hardDiskVolumes, out uefiGptPartitions, out recoveryGptPartitions, out recoveryMbrPartitions, out eisaMbrPartitions);
                sw.Stop();
                _logger.Trace("Try Collect and prepare special partitions lists time: {0}", sw.Elapsed);

                sw.Restart();

                //Try collect Uefi Volumes
                TryCollectUefiVolumes(uefiGptPartitions);
                sw.Stop();
                _logger.Trace("Try Collect Uefi Volumes time: {0}", sw.Elapsed);

                sw.Restart();

                //Try collect recovery Volumes
                TryCollectRecoveryVolumes(recoveryGptPartitions, recoveryMbrPartitions);
                // Recovery collection runs before EISA collection, so an exception from a recovery
                // lookup also skips the EISA phase via the catch below.
                sw.Stop();
                _logger.Trace("Try Collect Recovery Volumes time: {0}", sw.Elapsed);

                sw.Restart();

                sw.Restart();

                //Try collect Eisa Volumes
                TryCollectEisaVolumes(eisaMbrPartitions);
                sw.Stop();
                _logger.Trace("Try Collect Eisa Volumes time: {0}", sw.Elapsed);
            }
            catch (Exception e)
            {
                // The error is logged and not rethrown, so a refresh that calls this still
                // completes.
                _logger.ErrorException(e, "Failed to collect custom volumes. This is not fatal and should not break entire metadata process however protection abilities of custom partitions/volumes will be limited");
            }
        }

        /// <summary>
        /// Release disk metadata and volumes collections
        /// </summary>
        /// <param name="disposing">Whether or not this method is called from Dispose method</param>
        protected virtual void Dispose(bool disposing)
        {
        }

        /// <summary>
        /// Gets the volume index according to the corresponding partition number
        /// </summary>
        protected virtual uint GetVolumeIndex(uint partitionNumber, uint diskNumber, IEnumerable<IDiskMetadata> diskMetadataCollection)
        {
            // By default the partition number is used as the volume index unchanged. For example,
            // partition 3 on disk 0 gets index 3; subclasses can override this to use the disk
            // number and the disk list.
            return partitionNumber;
        }

        /// <summary>
        /// Classifies volumes/partitions
        /// </summary>
        /// <param name="hardDiskVolumes">Hard disk volumes</param>
        protected void PreparePartitionCollections(
            IEnumerable<string> hardDiskVolumes,
            out IList<GptPartition> uefiGptPartitions,
            out IList<GptPartition> recoveryGptPartitions,
            out IList<MbrPartition> recoveryMbrPartitions,
            out IList<MbrPartition> eisaMbrPartitions)
        {
            // These are working candidate lists. Entries are removed as they are matched to a
            // device, so whatever is left at the end is logged as not found.
            var volumesUefiGptParts = new List<GptPartition>();
            var volumesRecoveryGptParts = new List<GptPartition>();
            var volumesRecoveryMbrParts = new List<MbrPartition>();
            var volumesEisaMbrParts = new List<MbrPartition>();

            // Find GPT UEFI partitions and collect them
            foreach (var diskMetadata in Disks)
            {
                // The switch has no default branch, so disks with any other partition style
                // contribute no candidates.
                switch (diskMetadata.PartitionStyle)
                {
                    case PartitionStyle.MBR:
                        {
                            // The explicit cast throws InvalidCastException if the layout returned
                            // for an MBR disk is not DiskLayoutInfoMbr. That exception is not
                            // caught here and ends classification in the caller's catch.
                            var diskLayoutInformation = (DiskLayoutInfoMbr)Win32.GetDiskLayoutInformationEx(diskMetadata.Name);
                            if (diskLayoutInformation != null)
                            {
                                //RECOVERY
                                var partitions = diskLayoutInformation.Partitions.Cast<PartitionInfoMbr>().Where(p => p.PartitionType == Contracts.Win32Api.NativeTypes.PartitionType.PartitionIfs);
                                volumesRecoveryMbrParts.AddRange(partitions
                                    .Select(p => new MbrPartition()
                                    {
                                        DiskMetadata = diskMetadata,
                                        PartitionInfo = p,
                                    }));

                                //HIDDEN (EISA)
                                partitions = diskLayoutInformation.Partitions.Cast<PartitionInfoMbr>().Where(p =>
                                    p.PartitionType == Contracts.Win32Api.NativeTypes.PartitionType.PartitionRecovery ||
                                    p.PartitionType == Contracts.Win32Api.NativeTypes.PartitionType.PartitionHiddenFat32Lba);
                                volumesEisaMbrParts.AddRange(partitions
                                    .Select(p => new MbrPartition()
                                    {
                                        DiskMetadata = diskMetadata,
                                        PartitionInfo = p,
                                    }));
                            }

                            break;
                        }
                    case PartitionStyle.GPT:
                        {
                            var diskLayoutInformation = (DiskLayoutInfoGpt)Win32.GetDiskLayoutInformationEx(diskMetadata.Name);
                            if (diskLayoutInformation != null)
                            {
                                //UEFI
                                var partitions = diskLayoutInformation.Partitions.Cast<PartitionInfoGpt>().Where(p => p.PartitionType == GptPartitionType.PartitionSystem || p.PartitionType == GptPartitionType.PartitionBiosBoot);
                                volumesUefiGptParts.AddRange(partitions
                                    .Select(p => new GptPartition()
                                    {
                                        DiskMetadata = diskMetadata,
                                        PartitionInfo = p,
                                    }));
                                //RECOVERY
                                partitions = diskLayoutInformation.Partitions.Cast<PartitionInfoGpt>().Where(p => p.PartitionType == GptPartitionType.PartitionRecovery);
                                volumesRecoveryGptParts.AddRange(partitions
                                    .Select(p => new GptPartition()
                                    {
                                        DiskMetadata = diskMetadata,
                                        PartitionInfo = p,
                                    }));
                            }

                            break;
                        }
                }
            }

            // The out lists start empty and receive only partitions that were matched to a device.
            uefiGptPartitions = new List<GptPartition>();
            recoveryGptPartitions = new List<GptPartition>();
            recoveryMbrPartitions = new List<MbrPartition>();
            eisaMbrPartitions = new List<MbrPartition>();

            // Query device names of partitions and move then to correct lists
            foreach (var hardDiskVolume in hardDiskVolumes)
            {
                try
                {
                    // The device's extents are the link between a volume device and a layout
                    // partition. A failure for one device is caught below and only skips that
                    // device.
                    IVolumeDiskExtents volumeExtents = Win32.GetVolumeDiskExtents(hardDiskVolume);

                    // Only volumes with exactly one extent are matched, so volumes spanning
                    // several extents never pair with a partition.
                    if (volumeExtents.DiskExtents.Count == 1)
                    {
                        var diskExtent = volumeExtents.DiskExtents.Single();

                        // The key is the pair of starting offset and disk number. For example, an
                        // extent at offset 1048576 on disk 1 matches a candidate whose
                        // StartingOffset is 1048576 and whose disk Number is 1. SingleOrDefault
                        // throws if two candidates share a key, and the catch below treats that
                        // like a failed device. Each group is checked on its own.
                        var gptPartition = volumesUefiGptParts.SingleOrDefault(p => p.PartitionInfo.StartingOffset == diskExtent.StartingOffset
                                                                                    && p.DiskMetadata.Number == diskExtent.DiskNumber);
                        if (gptPartition != null)
                        {
                            // The matched partition gets this device's extent and name, moves to
                            // the output list and leaves the candidates, so it cannot be matched
                            // again.
                            gptPartition.DiskExtent = diskExtent;
                            gptPartition.DeviceName = hardDiskVolume;

                            uefiGptPartitions.Add(gptPartition);
                            volumesUefiGptParts.Remove(gptPartition);
                        }

                        gptPartition = volumesRecoveryGptParts.SingleOrDefault(p => p.PartitionInfo.StartingOffset == diskExtent.StartingOffset
                                                                                    && p.DiskMetadata.Number == diskExtent.DiskNumber);
                        if (gptPartition != null)
                        {
                            gptPartition.DiskExtent = diskExtent;
                            gptPartition.DeviceName = hardDiskVolume;

                            recoveryGptPartitions.Add(gptPartition);
                            volumesRecoveryGptParts.Remove(gptPartition);
                        }

                        var mbrPartition = volumesRecoveryMbrParts.SingleOrDefault(p => p.PartitionInfo.StartingOffset == diskExtent.StartingOffset
                                                                                        && p.DiskMetadata.Number == diskExtent.DiskNumber);
                        if (mbrPartition != null)
                        {
                            mbrPartition.DiskExtent = diskExtent;
                            mbrPartition.DeviceName = hardDiskVolume;

                            recoveryMbrPartitions.Add(mbrPartition);
                            volumesRecoveryMbrParts.Remove(mbrPartition);
                        }

                        mbrPartition = volumesEisaMbrParts.SingleOrDefault(p => p.PartitionInfo.StartingOffset == diskExtent.StartingOffset
                                                                                && p.DiskMetadata.Number == diskExtent.DiskNumber);
                        if (mbrPartition != null)
                        {
                            mbrPartition.DiskExtent = diskExtent;
                            mbrPartition.DeviceName = hardDiskVolume;

                            eisaMbrPartitions.Add(mbrPartition);
                            volumesEisaMbrParts.Remove(mbrPartition);
                        }
                    }
                }
                catch (Exception e)
                {
                    // Logged only at trace level, after which the loop goes on to the next device.
                    _logger.TraceException(e, "Something goes wrong while getting a device for partition. Probably device '{0}' does not exist", hardDiskVolume);
                }

                // Once every group is fully matched, the remaining devices are not queried.
                if (!volumesUefiGptParts.Any() && !volumesRecoveryGptParts.Any() && !volumesRecoveryMbrParts.Any() && !volumesEisaMbrParts.Any())
                {
                    break;
                }
            }

            // Log results
            foreach (var volumesUefiGptPart in volumesUefiGptParts)
            {
                _logger.Warn("Failed to find system GPT partition {0} '{1}'", volumesUefiGptPart.PartitionInfo.Name, volumesUefiGptPart.PartitionInfo.PartitionId);
            }

            foreach (var volumesRecoveryGptPart in volumesRecoveryGptParts)
            {
                _logger.Warn("Failed to find recovery GPT partition {0} '{1}'", volumesRecoveryGptPart.PartitionInfo.Name, volumesRecoveryGptPart.PartitionInfo.PartitionId);
            }

            foreach (var volumesRecoveryMbrPart in volumesRecoveryMbrParts)
            {
                _logger.Warn("Failed to find recovery MBR partition with offset {0} and disk number {1}", volumesRecoveryMbrPart.PartitionInfo.StartingOffset, volumesRecoveryMbrPart.DiskMetadata.Number);
            }

            foreach (var volumesEisaMbrPart in volumesEisaMbrParts)
            {
                _logger.Warn("Failed to find Eisa MBR partition with offset {0} and disk number {1}", volumesEisaMbrPart.PartitionInfo.StartingOffset, volumesEisaMbrPart.DiskMetadata.Number);
            }
        }

        /// <summary>
        /// Collects UEFI volumes
        /// </summary>
        private void TryCollectUefiVolumes(IEnumerable<GptPartition> uefiGptPartitions)
        {
            // Each UEFI volume keeps the matched device name and extent, and its index comes from
            // GetVolumeIndex.
            foreach (var gptPartition in uefiGptPartitions)
            {
                var uefiVolume = new UefiVolumeMetadata(
                    partitionInfo: gptPartition.PartitionInfo,
                    diskMetadata: gptPartition.DiskMetadata,
                    deviceName: gptPartition.DeviceName,
                    diskExtent: gptPartition.DiskExtent,
                    win32: Win32,
                    volumeIndex: GetVolumeIndex(gptPartition.PartitionInfo.PartitionNumber, gptPartition.DiskMetadata.Number, Disks));

                AddVolume(uefiVolume);
            }
        }

        /// <summary>
        /// Collects recovery volume
        /// </summary>
        private void TryCollectRecoveryVolumes(IEnumerable<GptPartition> recoveryGptPartitions, IEnumerable<MbrPartition> recoveryMbrPartitions)
        {
            foreach (var gptPartition in recoveryGptPartitions)
            {
                // For GPT recovery partitions, the volume name is built from the partition GUID in
                // the \\?\Volume{...}\ form, and its GuidName is used as the device name in place
                // of the matched device.
                var volumeName = new VolumeName(string.Concat(@"\\?\Volume{", gptPartition.PartitionInfo.PartitionId, @"}\"));
                var recoveryVolume = new RecoveryVolumeMetadataGpt(
                    partitionInfo: gptPartition.PartitionInfo,
                    diskMetadata: gptPartition.DiskMetadata,
                    deviceName: volumeName.GuidName,
                    diskExtent: gptPartition.DiskExtent,
                    win32: Win32,
                    volumeIndex: GetVolumeIndex(gptPartition.PartitionInfo.PartitionNumber, gptPartition.DiskMetadata.Number, Disks));

                AddVolume(recoveryVolume);
            }

            foreach (var mbrPartition in recoveryMbrPartitions)
            {
                // The matched device name is reduced to its last path segment and prefixed with
                // \Device\. For example, "\Device\HarddiskVolume4\" is trimmed to
                // "\Device\HarddiskVolume4", split to "HarddiskVolume4" and rebuilt as
                // "\Device\HarddiskVolume4".
                var normalizedDeviceName = mbrPartition.DeviceName.TrimEnd('\\').Split('\\').Last();
                normalizedDeviceName = string.Format(CultureInfo.InvariantCulture, @"\Device\{0}", normalizedDeviceName);

                // The GUID name and file system name are looked up through Win32. Nothing here
                // catches a failure, so it leaves this method and ends custom collection in
                // TryCollectCustomVolumes.
                var volumeGuidName = Win32.GetVolumeNameForVolumeDeviceName(normalizedDeviceName).GuidName;
                var fileSystemName = Win32.GetVolumeGeneralInformation(volumeGuidName).FileSystemName;
                var fileSystemType = FileSystemTypeConverter.ToFileSystemType(fileSystemName);

                var recoveryVolume = new RecoveryVolumeMetadataMbr(
                    partitionInfo: mbrPartition.PartitionInfo,
                    diskMetadata: mbrPartition.DiskMetadata,
                    deviceName: volumeGuidName,
                    diskExtent: mbrPartition.DiskExtent,
                    win32: Win32,
                    volumeIndex: GetVolumeIndex(mbrPartition.PartitionInfo.PartitionNumber, mbrPartition.DiskMetadata.Number, Disks),
                    fileSystem: fileSystemType);

                AddVolume(recoveryVolume);
            }
        }

        /// <summary>
        /// Collects eisa volumes
        /// </summary>
        private void TryCollectEisaVolumes(IEnumerable<MbrPartition> eisaMbrPartitions)
        {
            foreach (var eisaMbrPartition in eisaMbrPartitions)
            {
                // EISA volumes use the matched device name directly and do not look up a file
                // system.
                var eisaVolume = new EisaVolumeMetadata(
                    partitionInfo: eisaMbrPartition.PartitionInfo,
                    diskMetadata: eisaMbrPartition.DiskMetadata,
                    deviceName: eisaMbrPartition.DeviceName,
                    diskExtent: eisaMbrPartition.DiskExtent,
                    win32: Win32,
                    volumeIndex: GetVolumeIndex(eisaMbrPartition.PartitionInfo.PartitionNumber, eisaMbrPartition.DiskMetadata.Number, Disks));

                AddVolume(eisaVolume);
            }
        }

        /// <summary>
        /// Gets a collection of all CSV volumes
        /// </summary>
        private IEnumerable<CsvVolumeInfo> CsvCollectVolumes()
        {
            // Any exception from the driver call is logged at debug level and replaced by an empty
            // list, so callers get no entries instead of an error.
            try
            {
                return DriverApi.CsvEnumVolumes();
            }
            catch (Exception e)
            {
                _logger.DebugException(e, "Failed to retrieve csv volume");
            }

            return new List<CsvVolumeInfo>();
        }

        /// <summary>
        /// Adds two spaces per indent level, so level 3 gives six spaces, and zero or a negative
        /// level gives none. If the generator throws, the localized error text with the exception
        /// message takes the place of the content after the indentation.
        /// </summary>
        private static string GenerateString(int indentLevel, Func<string> generator)
        {
            var stringBuilder = new StringBuilder();

            while (indentLevel-- > 0)
            {
                stringBuilder.Append("  ");
            }

            try
            {
                stringBuilder.Append(generator.Invoke());
            }
            catch (Exception e)
            {
                stringBuilder.AppendFormat(StorageLocalization.Culture, StorageLocalization.Error, e.Message);
            }

            return stringBuilder.ToString();
        }

        /// <summary>
        /// Gpt partition
        /// </summary>
        protected class GptPartition : Partition
        {
            /// <summary>
            /// Gets or sets gpt partition info
            /// </summary>
            public PartitionInfoGpt PartitionInfo { get; set; }
        }

        /// <summary>
        /// Mbr partition
        /// </summary>
        protected class MbrPartition : Partition
        {
            /// <summary>
            /// Gets or sets mbr partition info
            /// </summary>
            public PartitionInfoMbr PartitionInfo { get; set; }
        }

        /// <summary>
        /// Partition
        /// </summary>
        protected class Partition
        {
            /// <summary>
            /// Gets or sets disk metadata
            /// </summary>
            public IDiskMetadata DiskMetadata { get; set; }

            /// <summary>
            /// Gets or sets disk extent
            /// </summary>
            public IDiskExtent DiskExtent { get; set; }

            /// <summary>
            /// Gets or sets device name
            /// </summary>
            public string DeviceName { get; set; }
        }
    }
}
