/*
 * Answers questions about software RAID layout from metadata supplied by an IRaidMetadataService,
 * reading the service's cached copy unless a fresh read or explicit metadata is asked for. It
 * finds where superblock areas sit on a disk, which RAID devices use a disk, which logical volume
 * matches a Windows volume GUID name, and how a RAID logical volume maps onto physical disk
 * extents measured in clusters. A static helper turns a numeric layout algorithm into its layout
 * name. Apart from the service and a logger, the class keeps no state.
 */
namespace Replay.Agent.Implementation.Raid
{
    using System;
    using System.Collections.Generic;
    using System.Linq;

    using Replay.Common.Contracts.Raid;
    using Replay.Common.Contracts.Storage;
    using Replay.Common.Implementation.Storage;
    using Replay.Logging;

    public class RaidPartitionMetadataHelper : IRaidPartitionMetadataHelper
    {
        public RaidPartitionMetadataHelper(IRaidMetadataService raidMetadataService)
        {
            _raidMetadataService = raidMetadataService;
        }


        /// <summary>
        /// Returns the cached metadata unless the caller passes false to ask the service for a
        /// fresh read.
        /// </summary>
        public RaidMetadata GetRaidMetadata(bool getCachedMetadata = true)
        {
            if (!getCachedMetadata)
            {
                return _raidMetadataService.GetMetadata();
            }

            return _raidMetadataService.GetCachedMetadata();
        }

        /// <summary>
        /// Returns (start, length) pairs, one for each member on the disk whose format has a known
        /// superblock position. The list is empty when there is no cached metadata. A disk holding
        /// members of several groups gets several entries.
        /// </summary>
        public IList<Tuple<ulong, ulong>> GetRaidMetadataAreaLocationForDisk(uint diskNumber)
        {
            var metadataAreaLocations = new List<Tuple<ulong, ulong>>();

            var raidMetadata = _raidMetadataService.GetCachedMetadata();
            if (raidMetadata != null)
            {
                // The metadata area size is a fixed sector count, in the same units as the device
                // fields, the same for every format handled here.
                uint raidMetadataSize = RaidMetadata.MetadataSectors;

                foreach (RaidVolumeGroup group in raidMetadata.VolumeGroups)
                {
                    foreach (RaidPhysicalVolume physicalVolume in group.PhysicalVolumes)
                    {
                        if (physicalVolume.PhysicalDiskNumber == diskNumber)
                        {
                            // Formats 0.9 and 1.0 keep the area at the end of the member. A
                            // DeviceStart of 2048 and a DeviceSize of 1,000,000 place it at
                            // 1,002,048 minus MetadataSectors. Formats 1.1 and 1.2 are handled
                            // below, with the area starting at DeviceStart itself.
                            if (group.SuperblockFormat == RaidSuperblockFormat.Version_0_9 ||
                                group.SuperblockFormat == RaidSuperblockFormat.Version_1_0)
                            {
                                var data = new Tuple<ulong, ulong>(
                                    physicalVolume.DeviceStart + physicalVolume.DeviceSize - raidMetadataSize,
                                    raidMetadataSize);
                                metadataAreaLocations.Add(data);
                            }
                            else if (group.SuperblockFormat == RaidSuperblockFormat.Version_1_1 ||
                                     group.SuperblockFormat == RaidSuperblockFormat.Version_1_2)
                            {
                                var data = new Tuple<ulong, ulong>(physicalVolume.DeviceStart, raidMetadataSize);
                                metadataAreaLocations.Add(data);
                            }
                            else if (group.SuperblockFormat == RaidSuperblockFormat.External ||
                                     group.SuperblockFormat == RaidSuperblockFormat.Ddf)
                            {
                                // External and DDF groups add no area; they are only traced.
                                _logger.Trace("External or ddf raid superblock detected.");
                            }
                            else
                            {
                                _logger.Warn($"Unknown raid superblock format!");
                            }
                        }
                    }
                }
            }

            return metadataAreaLocations;
        }

        /// <summary>
        /// Lists the distinct logical device names of each volume group with a member on the disk,
        /// ordered by the group's Container value in descending order and keeping the first
        /// occurrence of each name. Returns an empty list when there is no cached metadata.
        /// </summary>
        public IList<string> GetRaidDevicesForDisk(uint diskNumber)
        {
            var devices = new List<string>();

            var metadata = _raidMetadataService.GetCachedMetadata();
            if (metadata != null)
            {
                _logger.Debug("Successfully got raid metadata.");

                foreach (var vg in
                         metadata.VolumeGroups
                                 .Where(vg => vg.PhysicalVolumes.Any(pv => pv.PhysicalDiskNumber == diskNumber))
                                 .OrderByDescending(x => x.Container))
                {
                    if (!devices.Contains(vg.LogicalVolume.DeviceName))
                    {
                        _logger.Debug("Found raid device '{0}' for disk '{1}'.", vg.LogicalVolume.DeviceName,
                            diskNumber);
                        devices.Add(vg.LogicalVolume.DeviceName);
                    }
                }
            }

            return devices;
        }

        /// <summary>
        /// True when the GUID name matches a logical volume in the given metadata or, if none is
        /// given, in the cached metadata.
        /// </summary>
        public bool IsRaidVolume(string windowsGuidName, RaidMetadata raidMetadata = null)
        {
            return GetLogicalVolumeForVolumeGuidName(windowsGuidName, raidMetadata) != null;
        }

        /// <summary>
        /// Matches by exact, case-sensitive string equality and returns the first matching group's
        /// logical volume. Returns null when nothing matches or no metadata is available.
        /// </summary>
        public RaidLogicalVolume GetLogicalVolumeForVolumeGuidName(string windowsGuidName, RaidMetadata raidMetadata = null)
        {
            RaidLogicalVolume logicalVolume = null;

            if (raidMetadata == null)
            {
                raidMetadata = _raidMetadataService.GetCachedMetadata();
            }

            if (raidMetadata != null)
            {
                var foundVolumeGroup =
                    raidMetadata.VolumeGroups.FirstOrDefault(vg => vg.LogicalVolume.WindowsGuidName == windowsGuidName);
                if (foundVolumeGroup != null)
                {
                    logicalVolume = foundVolumeGroup.LogicalVolume;
                }
            }

            return logicalVolume;
        }

        /// <summary>
        /// Builds mappings from logical clusters to physical sectors for the RAID logical volume
        /// named windowsGuidName. Missing cached metadata yields an empty list, while a name with
        /// no group throws, and SingleOrDefault also throws if two groups share the name. Lengths
        /// are divided by clusterSize / BytesPerSector, which is the sectors per cluster, so
        /// clusterSize must be at least BytesPerSector or the division by zero throws. Leftover
        /// sectors are dropped.
        /// </summary>
        public IList<LogicalToPhysicalMapping> GetRaidVolumePhysicalDiskExtents(string windowsGuidName, uint clusterSize, bool getAllDisksExtents, int raidDiskNumber = -1)
        {
            var list = new List<LogicalToPhysicalMapping>();

            var metadata = _raidMetadataService.GetCachedMetadata();
            if (metadata == null)
            {
                _logger.Warn("Couldn't obtain raid metadata. Possibly raid is missconfigured.");
                return list;
            }

            var group = metadata.VolumeGroups.SingleOrDefault(v => v.LogicalVolume.WindowsGuidName == windowsGuidName);
            if (group == null)
            {
                throw new InvalidOperationException($"Volume with guid name '{windowsGuidName}' is not an RAID logical volume");
            }

            var volume = group.LogicalVolume;
            switch (volume.Type)
            {
                // Linear members are laid end to end in Number order. With 8 sectors per cluster,
                // a first member whose PhysicalExtentCount is 80,000 covers clusters 0 to 9,999,
                // and the next member starts at logical cluster 10,000.
                case RaidLogicalVolumeType.Linear:
                    ulong clusterOffset = 0;

                    foreach (var physicalVolume in group.PhysicalVolumes.OrderBy(pv => pv.Number))
                    {
                        var extent = new LogicalToPhysicalMapping();
                        extent.DiskNumber = physicalVolume.PhysicalDiskNumber;
                        extent.PhysicalSectorOffset = physicalVolume.DeviceStart + physicalVolume.PhysicalExtentStart;
                        extent.LogicalClusterOffset = clusterOffset;
                        extent.LogicalClusterLength =
                            physicalVolume.PhysicalExtentCount / (clusterSize / RaidMetadata.BytesPerSector);

                        list.Add(extent);

                        clusterOffset += extent.LogicalClusterLength;
                    }

                    break;

                // Each mirror member holds the whole volume, so every mapping starts at logical
                // cluster 0 and spans the logical volume's DeviceSize.
                case RaidLogicalVolumeType.Mirror:
                    foreach (var physicalVolume in group.PhysicalVolumes)
                    {
                        var extent = new LogicalToPhysicalMapping();
                        extent.DiskNumber = physicalVolume.PhysicalDiskNumber;
                        extent.PhysicalSectorOffset = physicalVolume.DeviceStart + physicalVolume.PhysicalExtentStart;
                        extent.LogicalClusterOffset = 0;
                        extent.LogicalClusterLength =
                            group.LogicalVolume.DeviceSize / (clusterSize / RaidMetadata.BytesPerSector);

                        list.Add(extent);
                    }

                    break;
                case RaidLogicalVolumeType.Striped:

                    _logger.Trace("Volume with guid name '{0}' is striped RAID volume which is partially supported",
                        windowsGuidName);

                    // Striped volumes get one mapping per distinct disk, with only DiskNumber set
                    // and all other fields at their defaults. The early return skips the
                    // getAllDisksExtents step below.
                    var onlyDiskNumberMappings = group.PhysicalVolumes.Select(pv => pv.PhysicalDiskNumber)
                                                      .Distinct()
                                                      .Select(d => new LogicalToPhysicalMapping { DiskNumber = d });
                    list.AddRange(onlyDiskNumberMappings);
                    return list;
                
                default:
                    
                    // Any other volume type produces a mapping only when the caller names a disk:
                    // the whole volume at physical offset 0 on raidDiskNumber. With the default of
                    // -1, nothing is added here.
                    if (raidDiskNumber >= 0)
                    {
                        var extent = new LogicalToPhysicalMapping();
                        extent.DiskNumber = (uint) raidDiskNumber;
                        extent.PhysicalSectorOffset = 0;
                        extent.LogicalClusterOffset = 0;
                        extent.LogicalClusterLength = group.LogicalVolume.DeviceSize /
                            (clusterSize / RaidMetadata.BytesPerSector);

                        list.Add(extent);
                    }
                    
                    break;
            }

            // Adds zero-length mappings for member disks not yet listed, keeping each one's
            // physical offset. Linear and Mirror already list every member disk, so only the
            // default branch gains entries here. A disk with several members gets one entry, taken
            // from its first member.
            if (getAllDisksExtents)
            {
                foreach (var pv in group.PhysicalVolumes)
                {
                    if (!list.Any(map => map.DiskNumber == pv.PhysicalDiskNumber))
                    {
                        var extent = new LogicalToPhysicalMapping();
                        extent.DiskNumber = pv.PhysicalDiskNumber;
                        extent.PhysicalSectorOffset = pv.DeviceStart + pv.PhysicalExtentStart;
                        extent.LogicalClusterOffset = 0;
                        extent.LogicalClusterLength = 0;

                        list.Add(extent);
                    }
                }
            }

            return list;
        }

        /// <summary>
        /// Maps a numeric layout algorithm to a layout name. Codes 0 to 2 have separate names for
        /// DDF superblocks, and codes 16 to 20 give the "-6" variants. Any other code, including 6
        /// to 15, falls back to "left-symmetric".
        /// </summary>
        public static string GetLayoutForAlgorithm(int algorithm, RaidSuperblockFormat superblockFormat = default(RaidSuperblockFormat))
        {
            switch (algorithm)
            {
                case 0:
                    return superblockFormat == RaidSuperblockFormat.Ddf ? "ddf-N-restart" : "left-asymmetric";
                case 1:
                    return superblockFormat == RaidSuperblockFormat.Ddf ? "ddf-zero-restart" : "right-asymmetric";
                case 2:
                    return superblockFormat == RaidSuperblockFormat.Ddf ? "ddf-N-continue" : "left-symmetric";
                case 3:
                    return "right-symmetric";
                case 4:
                    return "parity-first";
                case 5:
                    return "parity-last";
                case 16:
                    return "left-asymmetric-6";
                case 17:
                    return "right-asymmetric-6";
                case 18:
                    return "left-symmetric-6";
                case 19:
                    return "right-symmetric-6";
                case 20:
                    return "parity-first-6";
                default:
                    return "left-symmetric";
            }
        }

        /// <summary>
        /// Source of all metadata read here, except metadata that callers pass in.
        /// </summary>
        private readonly IRaidMetadataService _raidMetadataService;
        /// <summary>
        /// Static, so it is created once and shared by all instances.
        /// </summary>
        private static readonly ILogger _logger = LoggerFactory.Instance.GetCurrentClassLogger();
    }
}
