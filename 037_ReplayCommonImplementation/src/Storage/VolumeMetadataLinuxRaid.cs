/*
 * Specialises Linux volume metadata for RAID or LVM volumes by asking the RAID helper for the
 * volume's physical disk extents, keyed by the volume GUID name and allocation unit size. The
 * members other than IsSimple look up the hardware disk whose DeviceFullPath equals the volume
 * Label. They pass that disk's DriveNumber, or -1 when none matches, as raidDiskNumber. The
 * extents become byte-based DiskExtents, the distinct disk list and an LVM translator for cluster
 * ranges. Nothing is cached, so each access queries the helper again.
 */
using Replay.Common.Contracts.Raid;
using Replay.Common.Contracts.Storage;
using Replay.Common.Contracts.Storage.Win32Api;
using Replay.Common.Contracts.Win32Api;
using Replay.Common.Implementation.Win32Api;
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;

namespace Replay.Common.Implementation.Storage
{
    public class VolumeMetadataLinuxRaid : VolumeMetadataLinux
    {
        private readonly IRaidPartitionMetadataHelper _raidHelper;
        private readonly LinuxHardware _linuxHardware;

        public VolumeMetadataLinuxRaid(Replay.Common.Implementation.Storage.LinuxApiWrapper.ILinuxApiVolume linuxApiVolume, IStorageMetadata storageMetadata, IWin32 win32, IRaidPartitionMetadataHelper raidHelper, LinuxHardware linuxHardware)
            : base(linuxApiVolume, storageMetadata, win32)
        {
            this._raidHelper = raidHelper;
            this._linuxHardware = linuxHardware;
        }

        /// <summary>
        /// Unlike the other members, this passes raidDiskNumber -1 without looking up the Label's
        /// disk.
        /// </summary>
        public override bool IsSimple
        {
            get
            {
                // Simple only when the helper reports exactly one physical extent and the logical
                // volume type is Linear; both conditions are required.
                return ((this._raidHelper.GetRaidVolumePhysicalDiskExtents(this.Name.GuidName, (uint)this.AllocationUnitSize, false, -1).Count() == 1) && (this._raidHelper.GetLogicalVolumeForVolumeGuidName(this.Name.GuidName, null).Type == RaidLogicalVolumeType.Linear));
            }
        }
        public override IVolumeDiskExtents DiskExtents
        {
            get
            {
                var extents = new VolumeDiskExtents();
                // Ordinal, case-sensitive match of the device path against the volume label.
                var disk = this._linuxHardware.Disks.FirstOrDefault(d => String.CompareOrdinal(d.DeviceFullPath, this.Label) == 0);
                var physicalDiskExtents = this._raidHelper.GetRaidVolumePhysicalDiskExtents(
                    this.Name.GuidName,
                    (uint)AllocationUnitSize,
                    false,
                    raidDiskNumber: (disk != null) ? disk.DriveNumber : -1);

                foreach (var map in physicalDiskExtents)
                {
                    // Single throws if the extent's disk number is missing from StorageMetadata or
                    // appears there more than once.
                    var physicalDisk = StorageMetadata.Disks.Single(d => d.Number == map.DiskNumber);
                    DiskExtent diskExtent = new DiskExtent
                    {
                        DiskNumber = map.DiskNumber,
                        StartingOffset = map.PhysicalSectorOffset * physicalDisk.BytesPerSector,
                        ExtentLength = map.LogicalClusterLength * AllocationUnitSize
                    };

                    extents.DiskExtents.Add(diskExtent);
                }

                return extents;
            }
        }

        protected override void BuildDisksList()
        {
            this.DisksInternal = new List<IDiskMetadata>();
            var disk = this._linuxHardware.Disks.FirstOrDefault(d => String.CompareOrdinal(d.DeviceFullPath, this.Label) == 0);
            // Passes true as the third argument where the other members pass false; only disk
            // numbers are kept, with duplicates removed.
            var disknumbers = this._raidHelper.GetRaidVolumePhysicalDiskExtents(this.Name.GuidName, (uint)this.AllocationUnitSize, true, (disk != null) ? disk.DriveNumber : -1)
                .Select(mp => mp.DiskNumber).Distinct();

            // Keeps StorageMetadata order; extent disk numbers that StorageMetadata lacks are
            // silently dropped.
            var disks = this.StorageMetadata.Disks.Where(d => disknumbers.Contains(d.Number));
            this.DisksInternal.AddRange(disks);
        }

        public override ICollection<LogicalToPhysicalMapping> TranslateLogicalRangeToPhysical(ulong clusterOffset, ulong clusterLength)
        {
            var disk = this._linuxHardware.Disks.FirstOrDefault(d => String.CompareOrdinal(d.DeviceFullPath, this.Label) == 0);
            // A new translator is built on each call from all known disks and the current extent
            // list, using the same Label-based disk number as DiskExtents.
            var lvmtranslator = new LogicalToPhysicalTranslatorLvm(
                this.StorageMetadata.Disks, 
                this._raidHelper.GetRaidVolumePhysicalDiskExtents(
                    this.Name.GuidName, 
                    (uint)this.AllocationUnitSize,
                    false,
                    raidDiskNumber: (disk != null) ? disk.DriveNumber : -1),
                (uint)this.AllocationUnitSize);

            return lvmtranslator.TranslateLogicalRangeToPhysical(clusterOffset, clusterLength);
        }
    }
}
