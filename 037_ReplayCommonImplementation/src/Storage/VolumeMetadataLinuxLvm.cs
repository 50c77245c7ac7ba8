/*
 * Extends the Linux volume with LVM geometry: disk membership, extents and cluster translation all
 * come from the LVM helper's mappings of the volume's clusters onto disk sectors. DiskExtents,
 * BuildDisksList and TranslateLogicalRangeToPhysical each first look up the block device whose
 * DeviceFullPath equals Label by ordinal comparison. They pass that device's drive number to the
 * helper, or -1 when no device matches. The extent and translation members recompute on every use
 * instead of caching.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Replay.Common.Contracts.Lvm;
using Replay.Common.Contracts.Storage;
using Replay.Common.Contracts.Storage.Win32Api;
using Replay.Common.Contracts.Win32Api;
using Replay.Common.Implementation.Storage.LinuxApiWrapper;
using Replay.Common.Implementation.Win32Api;

namespace Replay.Common.Implementation.Storage
{
    /// <summary>
    /// Represents measurements of logical volume (LVM).
    /// </summary>
    /// <remarks>
    /// Implements difference logic between LVM volume and others.
    /// </remarks>
    public class VolumeMetadataLinuxLvm : VolumeMetadataLinux
    {
        private readonly ILvmPartitionMetadataHelper _lvmHelper;

        private readonly LinuxHardware _linuxHardware;

        public VolumeMetadataLinuxLvm(
            ILinuxApiVolume linuxApiVolume,
            IStorageMetadata storageMetadata,
            IWin32 win32,
            ILvmPartitionMetadataHelper lvmHelper,
            LinuxHardware linuxHardware)
            : base(linuxApiVolume, storageMetadata, win32)
        {
            _lvmHelper = lvmHelper;
            _linuxHardware = linuxHardware;
        }

        /// <summary>
        /// The volume is simple only when the helper returns exactly one mapping and no segment is
        /// striped; two mappings, or any striped segment, make it non-simple. This call does not
        /// pass lvmDiskNumber.
        /// </summary>
        public override bool IsSimple =>
            _lvmHelper.GetLvmVolumePhysicalDiskExtents(Name.GuidName, (uint) AllocationUnitSize, false).Count() == 1
            && !_lvmHelper.GetLogicalVolumeForVolumeGuidName(Name.GuidName).Segments.Any(s => s.Type == LogicalVolumeSegmentType.Striped);

        public override IVolumeDiskExtents DiskExtents
        {
            get
            {
                var extents = new VolumeDiskExtents();

                var blockDevice =
                    _linuxHardware.Disks.FirstOrDefault(
                        d =>
                            string.CompareOrdinal(d.DeviceFullPath, Label) == 0);

                // Each cluster and sector mapping becomes a byte-based extent. For example, sector
                // 4096 on a disk with 512-byte sectors, with a length of 100 clusters of 4096
                // bytes, gives StartingOffset 2,097,152 and ExtentLength 409,600.
                foreach (var map in _lvmHelper.GetLvmVolumePhysicalDiskExtents(Name.GuidName,
                    (uint) AllocationUnitSize, false, lvmDiskNumber: blockDevice?.DriveNumber ?? -1))
                {
                    // Single throws when StorageMetadata holds no disk, or more than one disk,
                    // with the mapping's disk number.
                    var diskMetadata = StorageMetadata.Disks.Single(d => d.Number == map.DiskNumber);
                    extents.DiskExtents.Add(new DiskExtent
                    {
                        DiskNumber = map.DiskNumber,
                        StartingOffset = diskMetadata.BytesPerSector * map.PhysicalSectorOffset,
                        ExtentLength = AllocationUnitSize * map.LogicalClusterLength
                    });
                }
                return extents;
            }
        }
        
        /// <summary>
        /// Replaces DisksInternal with the distinct disks that the helper reports; unlike the other
        /// calls, it passes true as the third helper argument. Disk numbers that are absent from
        /// StorageMetadata are left out without error.
        /// </summary>
        protected override void BuildDisksList()
        {
            DisksInternal = new List<IDiskMetadata>();
            var blockDevice = _linuxHardware.Disks.FirstOrDefault(d => string.CompareOrdinal(d.DeviceFullPath, Label) == 0);
            var diskNumbers = _lvmHelper.GetLvmVolumePhysicalDiskExtents(Name.GuidName, (uint)AllocationUnitSize, true, 
                blockDevice?.DriveNumber ?? -1).Select(mp => mp.DiskNumber).Distinct();
            var disks = StorageMetadata.Disks.Where(d => diskNumbers.Contains(d.Number));
            DisksInternal.AddRange(disks);
        }

        /// <summary>
        /// Builds a new LogicalToPhysicalTranslatorLvm from the current mappings and all known
        /// disks on every call, then hands the whole range to it.
        /// </summary>
        public override ICollection<LogicalToPhysicalMapping> TranslateLogicalRangeToPhysical(ulong clusterOffset, ulong clusterLength)
        {
            var blockDevice =
                 _linuxHardware.Disks.FirstOrDefault(
                     d =>
                         string.CompareOrdinal(d.DeviceFullPath, Label) == 0);
            var lvmMappings = _lvmHelper.GetLvmVolumePhysicalDiskExtents(Name.GuidName, (uint) AllocationUnitSize,
                false, lvmDiskNumber: blockDevice?.DriveNumber ?? -1);
            var translator = new LogicalToPhysicalTranslatorLvm(StorageMetadata.Disks, lvmMappings,
                (uint) AllocationUnitSize);

            return translator.TranslateLogicalRangeToPhysical(clusterOffset, clusterLength);
        }
    }
}
