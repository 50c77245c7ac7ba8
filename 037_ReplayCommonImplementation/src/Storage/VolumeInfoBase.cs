/*
 * Gathers a volume's general info, device name, mount points, disk extents and label through an
 * IWin32 service, always passing the volume Name. CollectBaseVolumeInfo has to run first, because
 * UpdatePartitionInfo matches the given partitions against the disk extents it stored. That builds
 * a map from disk number to partitions. IsSystem and HasBootIndicator read this map, while IsBoot
 * compares the primary mount point with the root of the system directory. Translation between
 * logical and physical offsets is handed to Win32 on each call.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Replay.Common.Contracts.Metadata.Storage;
using Replay.Common.Contracts.Storage;
using Replay.Common.Contracts.Storage.Win32Api;
using Replay.Common.Contracts.Win32Api;
using Replay.Common.Contracts.Win32Api.NativeTypes;
using DriveType = Replay.Common.Contracts.Win32Api.NativeTypes.DriveType;

namespace Replay.Common.Implementation.Storage
{
    /// <summary>
    /// Common volume data gathered through Win32. CollectBaseVolumeInfo must run before DriveType,
    /// VolumeGeneralInfo, DiskExtents or IsSimple are used.
    /// </summary>
    public abstract class VolumeInfoBase : IVolumeInfo
    {
        /// <summary>
        /// Every Win32 query in this class goes through this service and passes Name, so Name must
        /// be set before any query runs.
        /// </summary>
        private readonly IWin32 _win32;

        /// <summary>
        /// Stays null until CollectBaseVolumeInfo sets it. The DriveType getter and setter and the
        /// VolumeGeneralInfo accessors all read through this object.
        /// </summary>
        private BasicVolumeGeneralInfo _basicVolumeGeneralInfo;

        private IVolumeDiskExtents _volumeDiskExtents;

        /// <summary>
        /// Keyed by disk number and empty at the start, so IsSystem and HasBootIndicator return
        /// false until UpdatePartitionInfo or the PartitionInfos setter adds entries.
        /// </summary>
        private Dictionary<uint, List<PartitionInfo>> _partitionInfos = new Dictionary<uint, List<PartitionInfo>>();

        #region Constructors
        protected VolumeInfoBase(string name, IWin32 win32)
        {
            Name = name;
            _win32 = win32;
        }
        #endregion

        #region Properties

        public virtual string Name { get; protected set; }

        public virtual string DeviceName { get; protected set; }

        public virtual long SerialNumber { get; protected set; }

        public virtual string PrimaryMountPoint { get; protected set; }

        public IEnumerable<string> AccessPaths { get; protected set; }

        public virtual string Label { get; protected set; }

        public virtual ulong Capacity { get; protected set; }

        public virtual ulong FreeSpace { get; protected set; }

        public virtual ulong AllocationUnitSize { get; protected set; }

        public virtual uint TotalAllocationUnits { get; protected set; }

        public virtual uint AvailableAllocationUnits { get; protected set; }
        
        /// <summary>
        /// Computed again on each read, from PrimaryMountPoint and the system directory.
        /// </summary>
        public virtual bool IsBoot => DoesVolumeContainSystem();

        public virtual bool IsSystem
        {
            get
            {
                // Only a volume whose partitions all sit on disk 0 can be the system volume.
                // Non-MBR disks must also use partition number 1.
                if (_partitionInfos.Count == 1 && _partitionInfos.Keys.Single() == 0)
                {
                    // Only the first partition listed for disk 0 decides the style checked here.
                    // For example, a GPT volume on disk 0 counts only if that partition is number
                    // 1 and has a boot indicator.
                    if (_partitionInfos[0].First().PartitionStyle != PartitionStyle.MBR)
                    {
                        if (_partitionInfos[0].First().PartitionNumber == 1 && DoesVolumeHaveBootIndicator())
                        {
                            return true;
                        }
                    }
                    else if (DoesVolumeHaveBootIndicator())
                    {
                        return true;
                    }
                }
                return false;
            }
        }

        /// <summary>
        /// Counts extents, not disks, so a volume with two extents on the same disk is not simple.
        /// </summary>
        public virtual bool IsSimple => _volumeDiskExtents.DiskExtents.Count == 1;

        public virtual bool IsMount { get; protected set; }

        public virtual DriveType DriveType
        {
            get { return _basicVolumeGeneralInfo.DriveType; }
            protected set { _basicVolumeGeneralInfo.DriveType = value; }
        }

        public virtual ICollection<uint> DisksNumbers { get; protected set; }

        public virtual IVolumeDiskExtents DiskExtents => _volumeDiskExtents;

        public virtual Dictionary<uint, List<PartitionInfo>> PartitionInfo => _partitionInfos;

        /// <summary>
        /// Reads the same first-partition check as IsSystem, but with no disk-number or
        /// partition-number condition.
        /// </summary>
        public bool HasBootIndicator => DoesVolumeHaveBootIndicator();

        protected internal IVolumeDiskExtents VolumeDiskExtents
        {
            get { return _volumeDiskExtents; }
            set { _volumeDiskExtents = value; }
        }

        protected internal VolumeGeneralInfo VolumeGeneralInfo
        {
            get { return _basicVolumeGeneralInfo.VolumeGeneralInfo; }
            set { _basicVolumeGeneralInfo.VolumeGeneralInfo = value; }
        }

        /// <summary>
        /// The setter replaces the whole map. PartitionInfo returns this same dictionary instance,
        /// so changes made through either property affect IsSystem and the boot checks.
        /// </summary>
        protected internal Dictionary<uint, List<PartitionInfo>> PartitionInfos
        {
            get { return _partitionInfos; }
            set { _partitionInfos = value; }
        }

        protected internal IWin32 Win32
        {
            get { return _win32; }
        }

        #endregion

        #region Methods
        /// <summary>
        /// Links each partition to the disk numbers of the volume extents that start inside it.
        /// Calling this again appends, so the same partition can be listed twice. A null argument
        /// does nothing.
        /// </summary>
        public virtual void UpdatePartitionInfo(IEnumerable<PartitionInfo> partitions)
        {
            if (partitions != null)
            {
                foreach (var partition in partitions)
                {
                    foreach (var diskExtent in _volumeDiskExtents.DiskExtents)
                    {
                        // The range is half-open. For example, a partition at 1048576 with length
                        // 104857600 takes an extent starting at 1048576 but not one starting at
                        // 105906176.
                        if (partition.StartingOffset <= diskExtent.StartingOffset &&
                            diskExtent.StartingOffset < (partition.StartingOffset + partition.PartitionLength))
                        {
                            if (_partitionInfos.ContainsKey(diskExtent.DiskNumber))
                            {
                                _partitionInfos[diskExtent.DiskNumber].Add(partition);
                            }
                            else
                            {
                                _partitionInfos.Add(diskExtent.DiskNumber, new List<PartitionInfo>() { partition});
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Win32 does the translation for this volume by Name, and no value is cached here.
        /// </summary>
        public virtual IVolumePhysicalOffsets TranslateLogicalRangeToPhysical(VolumeLogicalOffset volumeLogicalOffset)
        {
            return Win32.GetVolumePhysicalOffsets(Name, volumeLogicalOffset);
        }

        public virtual VolumeLogicalOffset GetVolumeLogicalOffsets(VolumePhysicalOffset physicalOffsetBytes)
        {
            return Win32.GetVolumeLogicalOffsets(Name, physicalOffsetBytes);

        }

        /// <summary>
        /// A null argument makes this query general info and drive type from Win32. Otherwise the
        /// given object is stored as-is.
        /// </summary>
        protected virtual void CollectBaseVolumeInfo(BasicVolumeGeneralInfo basicVolumeGeneralInfo)
        {
            if (basicVolumeGeneralInfo is null)
            {
                _basicVolumeGeneralInfo = new BasicVolumeGeneralInfo();
                // Both queries use Name, so the general info and drive type describe the volume
                // this object was built for.
                _basicVolumeGeneralInfo.VolumeGeneralInfo = Win32.GetVolumeGeneralInformation(Name);
                _basicVolumeGeneralInfo.DriveType = Win32.GetVolumeType(Name);
            }
            else
            {
                _basicVolumeGeneralInfo = basicVolumeGeneralInfo;
            }

            // These queries run on every call, whichever branch supplied the general info.
            DeviceName = Win32.GetVolumeDeviceName(Name);

            PrimaryMountPoint = Win32.GetVolumeMountPoint(new VolumeName(Name));
            AccessPaths = Win32.GetVolumeMountPoints(new VolumeName(Name));
            // Set to true with no check of the mount point results.
            IsMount = true;

            // Replaces any earlier extents. UpdatePartitionInfo and IsSimple read this value.
            _volumeDiskExtents = Win32.GetVolumeDiskExtents(Name);

            // Taken from the general info, whether it was queried above or passed in.
            Label = _basicVolumeGeneralInfo.VolumeGeneralInfo.Label;

            DisksNumbers = new List<uint>();
            // Keeps disk numbers in first-seen order without duplicates.
            foreach (var diskExtent in _volumeDiskExtents.DiskExtents)
            {
                if (!DisksNumbers.Contains(diskExtent.DiskNumber))
                    DisksNumbers.Add(diskExtent.DiskNumber);
            }
        }

        protected virtual bool DoesVolumeContainSystem()
        {
            // GetPathRoot turns a system directory such as C:\Windows into C:\, so the volume
            // counts as boot only if its primary mount point is exactly that string.
            return Path.GetPathRoot(Environment.SystemDirectory) == PrimaryMountPoint;
        }

        /// <summary>
        /// Only the first partition of the first disk entry is checked.
        /// </summary>
        protected virtual bool DoesVolumeHaveBootIndicator()
        {
            if (_partitionInfos.Any())
            {
                // Takes the first entry in the dictionary's enumeration order and the first
                // partition added for that disk.
                PartitionInfo auditedPart = _partitionInfos.First().Value.First();

                if (auditedPart.PartitionStyle == PartitionStyle.MBR)
                {
                    // For MBR the stored boot flag decides the result directly.
                    return (auditedPart as PartitionInfoMbr).BootIndicator;
                }

                if (auditedPart.PartitionStyle == PartitionStyle.GPT)
                {
                    PartitionInfoGpt gptAuditedPart = (PartitionInfoGpt)auditedPart;
                    // A GPT system partition counts when attribute bits 0, 60 and 62 are all
                    // clear. A BIOS boot partition always counts, since && binds tighter than ||.
                    return gptAuditedPart.PartitionType == GptPartitionType.PartitionSystem &&
                           (gptAuditedPart.Attributes & GptPartitionType.GptAttributePlatformRequired) == 0UL &&
                           (gptAuditedPart.Attributes & GptPartitionType.GptBasicDataAttributeHidden) == 0UL &&
                           (gptAuditedPart.Attributes & GptPartitionType.GptBasicDataAttributeReadOnly) == 0UL ||
                           gptAuditedPart.PartitionType == GptPartitionType.PartitionBiosBoot;
                }
            }
            // Reached when no partitions are mapped or the first partition is neither MBR nor GPT.
            return false;
        }

        #endregion


    }
}
