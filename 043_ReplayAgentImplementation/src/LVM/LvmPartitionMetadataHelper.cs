/*
 * Answers layout questions from LVM metadata supplied by an ILvmMetadataService: which byte ranges
 * on a disk hold LVM metadata or internal metadata volumes, which LVM devices sit on a disk,
 * whether a Windows volume GUID name belongs to an LVM logical volume, and how a logical volume's
 * clusters map onto physical disk sectors. Every query except GetLvmMetadata(false) reads the
 * service's cached metadata, so results reflect whatever was last cached. When that metadata is
 * null, the list queries return empty lists and the GUID lookups return null. Physical positions
 * are always computed as the physical volume's DeviceStart plus PhysicalExtentStart plus the
 * stripe's StartExtent times the group's ExtentSize.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Replay.Common.Contracts.Lvm;
using Replay.Common.Contracts.Storage;
using Replay.Common.Implementation.Storage;
using Replay.Logging;

namespace Replay.Agent.Implementation.LVM
{
    public class LvmPartitionMetadataHelper : ILvmPartitionMetadataHelper
    {
        private static readonly ILogger _logger = LoggerFactory.Instance.GetCurrentClassLogger();

        /// <summary>
        /// Sole source of metadata for every method; nothing is cached in this class itself.
        /// </summary>
        private readonly ILvmMetadataService _lvmMetadataService;

        /// <summary>
        /// Constructor for LvmPartitionMetadataHelper.
        /// </summary>
        /// <param name="lvmMetadataService"> Lvm Metadata Service.</param>
        public LvmPartitionMetadataHelper(ILvmMetadataService lvmMetadataService)
        {
            _lvmMetadataService = lvmMetadataService;
        }

        /// <summary>
        /// Defaults to the cached metadata; passing false asks the service to produce metadata
        /// again instead of returning its cached copy.
        /// </summary>
        public LvmMetadata GetLvmMetadata(bool getCachedMetadata = true)
        {
            if (!getCachedMetadata)
            {
                return _lvmMetadataService.GetMetadata();
            }
            else
            {
                return _lvmMetadataService.GetCachedMetadata();
            }
        }

        /// <summary>
        /// Gets all locations of lvm metadata areas for the specified disk.
        /// </summary>
        /// <param name="diskNumber">Disk number.</param>
        /// <returns>Collection of tuples (startOffset, length) for all lvm metadata areas.</returns>
        public IList<Tuple<ulong, ulong>> GetLvmMetadataAreaLocationForDisk(uint diskNumber)
        {
            // Ranges are appended in a fixed order and never sorted or merged: PV metadata areas
            // first, then for each volume group the mirror logs, RAID1 metadata, pool metadata and
            // _pmspare volumes.
            List<Tuple<ulong, ulong>> extents = new List<Tuple<ulong, ulong>>();
            LvmMetadata metadata = _lvmMetadataService.GetCachedMetadata();
            if (metadata != null)
            {
                // Each physical volume on the requested disk gets one range starting at its
                // DeviceStart, with the same configured metadata area size for every PV.
                foreach (PhysicalVolume pv in metadata.VolumeGroups.SelectMany(vg => vg.PhysicalVolumes).Where(pv => pv.PhysicalDiskNumber == diskNumber))
                {
                    Tuple<ulong, ulong> extent = new Tuple<ulong, ulong>(pv.DeviceStart, metadata.Configuration.PvMetadataAreaSize);
                    extents.Add(extent);
                }

                // The remaining loops find hidden logical volumes that store LVM's own bookkeeping
                // (mirror logs, RAID metadata subvolumes, pool metadata and spare pool metadata)
                // and report where they physically lie on this disk.
                foreach (PhysicalVolumeGroup vg in metadata.VolumeGroups)
                {
                    var logicalVolumes = vg.LogicalVolumes;
                    foreach (LogicalVolumeSegment volumeMirrorSegment in logicalVolumes
                            .SelectMany(lv => lv.Segments)
                            .Where(s => s.Type == LogicalVolumeSegmentType.Mirror))
                    {
                        var segment = volumeMirrorSegment;
                        // SingleOrDefault returns null when no LV has the log's name and throws if
                        // two LVs in the group share it; a missing log volume is skipped silently.
                        var mirrorLogVolume = logicalVolumes.SingleOrDefault(lv => lv.Name == segment.MirrorLog);
                        if (mirrorLogVolume != null)
                        {
                            // The log volume is expected to have exactly one segment with exactly
                            // one stripe; Single throws otherwise, failing the whole call.
                            var mirrorLogSegment = mirrorLogVolume.Segments.Single();

                            var mirrorStripe = mirrorLogSegment.Stripes.Single();
                            var mirrorPhysicalVolume =
                                    vg.PhysicalVolumes.Single(pv => pv.Number == mirrorStripe.PhysicalVolumeNumber);
                            if (mirrorPhysicalVolume.PhysicalDiskNumber == diskNumber)
                            {
                                // Example: DeviceStart 2048, PhysicalExtentStart 2048, StartExtent
                                // 5, ExtentSize 8192 gives 2048 + 2048 + 40960 = 45056; the length
                                // is the log segment's ExtentCount times ExtentSize.
                                ulong mirrorLogSegmentStartOffset = mirrorPhysicalVolume.DeviceStart + mirrorPhysicalVolume.PhysicalExtentStart + mirrorStripe.StartExtent * vg.ExtentSize;
                                ulong mirrorLogSegmentLength = mirrorLogSegment.ExtentCount * vg.ExtentSize;
                                Tuple<ulong, ulong> extMirrorLog = new Tuple<ulong, ulong>(mirrorLogSegmentStartOffset, mirrorLogSegmentLength);
                                extents.Add(extMirrorLog);
                            }
                        }
                    }

                    foreach (LogicalVolumeSegment raid1Segment in logicalVolumes
                        .SelectMany(lv => lv.Segments)
                        .Where(s => s.Type == LogicalVolumeSegmentType.Raid1))
                    {
                        // A RAID1 segment lists one entry per leg, and each entry may name its own
                        // metadata subvolume, so one segment can add several ranges.
                        foreach (var raid in raid1Segment.Raids1)
                        {
                            var raidMetaVolume = logicalVolumes.SingleOrDefault(l => l.Name == raid.MetaName);
                            if (raidMetaVolume != null)
                            {
                                var raidMetaSegment = raidMetaVolume.Segments.Single();

                                var raidMetaStripe = raidMetaSegment.Stripes.Single();
                                var raidMetaPhysicalVolume =
                                    vg.PhysicalVolumes.Single(pv => pv.Number == raidMetaStripe.PhysicalVolumeNumber);
                                if (raidMetaPhysicalVolume.PhysicalDiskNumber == diskNumber)
                                {
                                    ulong raidMetaSegmentStartOffset = raidMetaPhysicalVolume.DeviceStart + raidMetaPhysicalVolume.PhysicalExtentStart + raidMetaStripe.StartExtent * vg.ExtentSize;
                                    ulong raidMetaSegmentLength = raidMetaSegment.ExtentCount * vg.ExtentSize;
                                    Tuple<ulong, ulong> extRaidMeta = new Tuple<ulong, ulong>(raidMetaSegmentStartOffset, raidMetaSegmentLength);
                                    extents.Add(extRaidMeta);
                                }
                            }
                        }
                    }

                    // Thin and CachePool segments both name their metadata volume through the
                    // Metadata property, so both share this loop.
                    foreach (LogicalVolumeSegment thinSegment in logicalVolumes
                        .SelectMany(lv => lv.Segments)
                        .Where(s => s.Type == LogicalVolumeSegmentType.Thin || s.Type == LogicalVolumeSegmentType.CachePool))
                    {
                        var segment = thinSegment;
                        var thinPoolLogVolume = logicalVolumes.SingleOrDefault(lv => lv.Name == segment.Metadata);
                        if (thinPoolLogVolume != null)
                        {
                            var thinPoolMetaLogSegment = thinPoolLogVolume.Segments.Single();

                            var poolMetaStripe = thinPoolMetaLogSegment.Stripes.Single();
                            var poolMetaPhysicalVolume =
                                vg.PhysicalVolumes.Single(pv => pv.Number == poolMetaStripe.PhysicalVolumeNumber);
                            if (poolMetaPhysicalVolume.PhysicalDiskNumber == diskNumber)
                            {
                                ulong poolMetaSegmentStartOffset = poolMetaPhysicalVolume.DeviceStart + poolMetaPhysicalVolume.PhysicalExtentStart + poolMetaStripe.StartExtent * vg.ExtentSize;
                                ulong poolMetaSegmentLength = thinPoolMetaLogSegment.ExtentCount * vg.ExtentSize;
                                Tuple<ulong, ulong> extPoolMetaLog = new Tuple<ulong, ulong>(poolMetaSegmentStartOffset, poolMetaSegmentLength);
                                extents.Add(extPoolMetaLog);
                            }
                        }
                    }

                    // Spare pool metadata volumes are found by the _pmspare name suffix, compared
                    // ordinally; unlike the loops above, every segment and stripe is walked, so
                    // multi-segment spares yield one range per stripe on this disk.
                    foreach (var pmspareLog in logicalVolumes.Where(lv => lv.Name.EndsWith("_pmspare", StringComparison.Ordinal)))
                    {
                        if (pmspareLog != null)
                        {
                            foreach (var segment in pmspareLog.Segments)
                            {
                                if (segment != null)
                                {
                                    foreach (var pmspareStripe in segment.Stripes)
                                    {
                                        if (pmspareStripe != null)
                                        {
                                            var pmspareMetaPhysicalVolume =
                                                    vg.PhysicalVolumes.Single(pv => pv.Number == pmspareStripe.PhysicalVolumeNumber);
                                            if (pmspareMetaPhysicalVolume.PhysicalDiskNumber == diskNumber)
                                            {
                                                ulong offset = pmspareMetaPhysicalVolume.DeviceStart + pmspareMetaPhysicalVolume.PhysicalExtentStart + pmspareStripe.StartExtent * vg.ExtentSize;
                                                ulong length = segment.ExtentCount * vg.ExtentSize;
                                                Tuple<ulong, ulong> ext = new Tuple<ulong, ulong>(offset, length);
                                                extents.Add(ext);
                                            }
                                        }
                                    }                                    
                                }
                            }
                        }
                    }
                }
            }

            // Duplicates are possible if two segments reference the same metadata volume, since
            // nothing is removed.
            return extents;
        }

        /// <summary>
        /// Gets all lvm devices that exist on the given disk.
        /// </summary>
        /// <param name="diskNumber">Disk number.</param>
        /// <returns>Device names.</returns>
        public IList<string> GetLvmDevicesForDisk(uint diskNumber)
        {
            // Yields LV device names in volume-group order, or an empty list when no metadata is
            // cached.
            List<string> devices = new List<string>();
            LvmMetadata metadata = _lvmMetadataService.GetCachedMetadata();
            if (metadata != null)
            {
                _logger.Debug("Successfully got lvm metadata.");
                // A volume group qualifies if any one of its physical volumes is on the disk, and
                // then all its logical volumes are reported, even those whose extents lie only on
                // other disks.
                foreach (PhysicalVolumeGroup vg in metadata.VolumeGroups.Where(vg => vg.PhysicalVolumes.Any(pv => pv.PhysicalDiskNumber == diskNumber)))
                {
                    foreach (LogicalVolume volume in vg.LogicalVolumes)
                    {
                        // Keeps each device name once even when several groups list the same name.
                        if (!devices.Contains(volume.DeviceName))
                        {
                            _logger.Debug("Found lvm device '{0}' for disk '{1}'.", volume.DeviceName, diskNumber);
                            devices.Add(volume.DeviceName);
                        }
                    }
                }
            }

            return devices;
        }

        /// <summary>
        /// Delegates to the GUID lookup, so it shares its fallback to cached metadata and its
        /// handling of duplicate GUIDs.
        /// </summary>
        public bool IsLvmVolume(string windowsGuidName, LvmMetadata lvmMetadata = null)
        {
            return GetLogicalVolumeForVolumeGuidName(windowsGuidName, lvmMetadata) != null;
        }

        /// <summary>
        /// Passing metadata lets a caller check many GUIDs against one snapshot without re-reading
        /// the cache for each.
        /// </summary>
        public LogicalVolume GetLogicalVolumeForVolumeGuidName(string windowsGuidName, LvmMetadata lvmMetadata = null)
        {
            LogicalVolume logicalVolume = null;
            if (lvmMetadata == null)
            {
                lvmMetadata = _lvmMetadataService.GetCachedMetadata();
            }

            if (lvmMetadata != null)
            {
                List<LogicalVolume> logVolumes = lvmMetadata.VolumeGroups.SelectMany(vg => vg.LogicalVolumes)
                    .Where(lv => lv.WindowsGuidName == windowsGuidName).ToList();
                // Two LVs carrying the same GUID name are logged as an error, but the first one
                // found in volume-group order is still returned.
                if (logVolumes.Count() > 1)
                {
                    _logger.Error("There are LVM volumes: {0} with the same Guid {1}", string.Join(", ", logVolumes.Select(v => v.DeviceName)), windowsGuidName);
                }

                logicalVolume = logVolumes.FirstOrDefault();
            }

            return logicalVolume;
        }

        /// <summary>
        /// Gets LVM logical-to-physical data mapping for disk extents on which LVM logical volume is stored.
        /// If the disk is not LVM volume, InvalidOperationException is thrown.
        /// </summary>
        /// <param name="windowsGuidName">Windows  guid name of the volume for which we need to get lvm metadata.</param>
        /// <param name="clusterSize">Cluster size.</param>
        /// <param name="getAllDisksExtents">determines whether all disks on which the lvm volume exists needs to be included</param>
        /// <param name="lvmDiskNumber">If the specified disk is a logical lvm volume, the specified disk number;
        /// otherwise, a negative number.</param>
        /// <returns>Collection of LVM logical-to-physical mappings.</returns>
        public IList<LogicalToPhysicalMapping> GetLvmVolumePhysicalDiskExtents(string windowsGuidName, uint clusterSize, bool getAllDisksExtents, int lvmDiskNumber = -1)
        {
            // Mappings express the LV's logical position in clusters and the physical position in
            // sectors; a cluster holds clusterSize / BytesPerSector sectors, so clusterSize is
            // taken in bytes and ExtentSize in sectors.
            List<LogicalToPhysicalMapping> list = new List<LogicalToPhysicalMapping>();
            LvmMetadata metadata = _lvmMetadataService.GetCachedMetadata();
            if (metadata == null)
            {
                // Missing metadata returns an empty list rather than throwing, unlike an unknown
                // GUID below.
                _logger.Warn("Couldn't obtain lvm metadata. Possibly no backup exists or lvm is missconfigured.");
                return list;
            }

            PhysicalVolumeGroup vg = null;
            LogicalVolume lv = null;
            foreach (PhysicalVolumeGroup volumeGroup in metadata.VolumeGroups)
            {
                // The first group containing the GUID wins; within one group, SingleOrDefault
                // throws if two LVs share the GUID name.
                lv = volumeGroup.LogicalVolumes.SingleOrDefault(v => v.WindowsGuidName == windowsGuidName);
                if (lv != null)
                {
                    vg = volumeGroup;
                    break;
                }
            }

            if (vg == null || lv == null)
            {
                throw new InvalidOperationException(string.Format("Volume with guid name '{0}' is not an LVM logical volume", windowsGuidName));
            }

            // A striped LV is reduced to the distinct disks its stripes touch, with zero offsets
            // and lengths, and the method returns before any other segment type is considered.
            if (lv.Segments.Any(s => s.Type == LogicalVolumeSegmentType.Striped))
            {
                _logger.Trace("Volume with guid name '{0}' is striped LVM volume which is partially supported", windowsGuidName);
                var mapping = lv.Segments.SelectMany(s => s.Stripes)
                    .Select(str => vg.PhysicalVolumes.Single(pv => pv.Number == str.PhysicalVolumeNumber).PhysicalDiskNumber)
                    .Distinct().Select(d => new LogicalToPhysicalMapping { DiskNumber = d });
                list.AddRange(mapping);

                return list;
            }

            // Collects the logical volumes whose own segments really hold this LV's data (mirror
            // images, RAID images, thin pool, cache pool data); entries can be null when a named
            // volume is absent and are skipped later.
            List<LogicalVolume> lvmVolumes = new List<LogicalVolume>();
            // Only the first mirror segment of the LV is examined; each of its mirror legs is
            // added as a separate image volume.
            LogicalVolumeSegment mirrorSegment = lv.Segments.FirstOrDefault(s => s.Type == LogicalVolumeSegmentType.Mirror);
            if (mirrorSegment != null)
            {
                foreach (LogicalVolumeSegmentMirror mirror in mirrorSegment.Mirrors)
                {
                    var mirrorImage = vg.LogicalVolumes.SingleOrDefault(v => v.Name == mirror.Name);
                    lvmVolumes.Add(mirrorImage);
                }
            }

            // As with mirrors, each RAID1 image volume is added, so the result can contain
            // mappings for several disks covering the same logical range.
            LogicalVolumeSegment raidSegment = lv.Segments.FirstOrDefault(s => s.Type == LogicalVolumeSegmentType.Raid1);
            if (raidSegment != null)
            {
                foreach (LogicalVolumeSegmentRaid1 raid1 in raidSegment.Raids1)
                {
                    var raidImage = vg.LogicalVolumes.SingleOrDefault(v => v.Name == raid1.ImageName);
                    lvmVolumes.Add(raidImage);
                }
            }

            //CoW data exists on separate disk from origin disk but in same lvm -> needs special handling
            LogicalVolumeSegment snapshotSegment = lv.Segments.FirstOrDefault(s => s.Type == LogicalVolumeSegmentType.Snapshot);
            if (snapshotSegment != null)
            {
                // Without a caller-supplied disk number the snapshot contributes no mapping; with
                // one, a single mapping at physical sector 0 of that disk spans the snapshot
                // segment's logical range.
                if (lvmDiskNumber >= 0)
                {
                    var cowMapping = new LogicalToPhysicalMapping()
                    {
                        DiskNumber = (uint)lvmDiskNumber,
                        PhysicalSectorOffset = 0,
                        LogicalClusterOffset = snapshotSegment.StartExtent * vg.ExtentSize / (clusterSize / LvmMetadata.BytesPerSector),
                        LogicalClusterLength = snapshotSegment.ExtentCount * vg.ExtentSize / (clusterSize / LvmMetadata.BytesPerSector),
                    };
                    list.Add(cowMapping);
                }
            }

            // For a thin volume the pool's own segments are mapped, so the logical offsets come
            // from the pool, not from the thin volume.
            LogicalVolumeSegment thinPoolSegment = lv.Segments.FirstOrDefault(s => s.Type == LogicalVolumeSegmentType.Thin);
            if (thinPoolSegment != null)
            {
                var thinPoolLv = vg.LogicalVolumes.SingleOrDefault(v => v.Name == thinPoolSegment.Pool);
                lvmVolumes.Add(thinPoolLv);
            }

            LogicalVolumeSegment cacheSegment = lv.Segments.FirstOrDefault(s => s.Type == LogicalVolumeSegmentType.Cache);
            if (cacheSegment != null)
            {
                // A cached volume maps through its origin by recursing with the origin's GUID name
                // and the same arguments; that recursion throws InvalidOperationException if the
                // origin's GUID name matches no LV.
                var originLv = vg.LogicalVolumes.SingleOrDefault(v => v.Name == cacheSegment.Origin);
                if (originLv != null)
                {
                    list.AddRange(GetLvmVolumePhysicalDiskExtents(originLv.WindowsGuidName, clusterSize, getAllDisksExtents, lvmDiskNumber));
                }
                else if (lvmDiskNumber >= 0)
                {
                    var cowMapping = new LogicalToPhysicalMapping()
                    {
                        DiskNumber = (uint)lvmDiskNumber,
                        PhysicalSectorOffset = 0,
                        LogicalClusterOffset = cacheSegment.StartExtent * vg.ExtentSize / (clusterSize / LvmMetadata.BytesPerSector),
                        LogicalClusterLength = cacheSegment.ExtentCount * vg.ExtentSize / (clusterSize / LvmMetadata.BytesPerSector),
                    };
                    list.Add(cowMapping);
                }
            }

            LogicalVolumeSegment cachePoolSegment = lv.Segments.FirstOrDefault(s => s.Type == LogicalVolumeSegmentType.CachePool);
            if (cachePoolSegment != null)
            {
                // A cache pool is mapped through the LV named by its Data property.
                var cachePoolLv = vg.LogicalVolumes.SingleOrDefault(v => v.Name == cachePoolSegment.Data);
                lvmVolumes.Add(cachePoolLv);
            }

            // Only an LV with none of the special segment types is mapped directly from its own
            // segments.
            if (mirrorSegment == null && raidSegment == null && snapshotSegment == null && thinPoolSegment == null && cacheSegment == null && cachePoolSegment == null)
            {
                lvmVolumes.Add(lv);
            }

            foreach (LogicalVolume lvmVolume in lvmVolumes)
            {
                if (lvmVolume != null)
                {
                    // Segments are mapped in ascending segment number, so the mappings of each
                    // volume come out in logical order.
                    foreach (LogicalVolumeSegment segment in lvmVolume.Segments.OrderBy(s => s.Number))
                    {
                        // SingleOrDefault skips a segment with no stripe and throws if a segment
                        // has more than one.
                        LogicalVolumeSegmentStripe stripe = segment.Stripes.SingleOrDefault();
                        if (stripe != null)
                        {
                            var pv = vg.PhysicalVolumes.Single(p => p.Number == stripe.PhysicalVolumeNumber);

                            // Example: with ExtentSize 8192, 8 sectors per cluster, segment
                            // StartExtent 3 and ExtentCount 10, LogicalClusterOffset is 24576 / 8
                            // = 3072 and LogicalClusterLength is 81920 / 8 = 10240; the physical
                            // offset follows the same sum used for the metadata ranges.
                            var phyMapping = new LogicalToPhysicalMapping
                            {
                                DiskNumber = pv.PhysicalDiskNumber,
                                PhysicalSectorOffset = pv.DeviceStart + pv.PhysicalExtentStart + stripe.StartExtent * vg.ExtentSize,
                                LogicalClusterOffset = segment.StartExtent * vg.ExtentSize / (clusterSize / LvmMetadata.BytesPerSector),
                                LogicalClusterLength = segment.ExtentCount * vg.ExtentSize / (clusterSize / LvmMetadata.BytesPerSector)
                            };

                            list.Add(phyMapping);
                        }
                    }
                }
            }

            // Each PV disk in the group that got no mapping yet receives a zero-length entry at
            // the start of its extent area, so later physical volumes on an already listed disk
            // add nothing further.
            if (getAllDisksExtents)
            {
                //we need to add the rest of the disk so backup is a bit bigger than volume but restore is able to restore required lvm logical volume
                foreach (PhysicalVolume pv in vg.PhysicalVolumes)
                {
                    if (!list.Any(map => map.DiskNumber == pv.PhysicalDiskNumber))
                    {
                        var diskToAdd = new LogicalToPhysicalMapping()
                        {
                            DiskNumber = pv.PhysicalDiskNumber,
                            PhysicalSectorOffset = pv.DeviceStart + pv.PhysicalExtentStart,
                            LogicalClusterOffset = 0,
                            LogicalClusterLength = 0
                        };
                        list.Add(diskToAdd);
                    }
                }
            }

            // The list may mix real mappings, zero-length disk markers and recursive results for a
            // cache origin, and may contain overlapping logical ranges from mirror or RAID legs.
            return list;
        }
    }
}
