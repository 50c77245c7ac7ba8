/*
 * Describes one RAID volume group. It holds identity, chunk size, superblock format, member
 * physical volumes and the single logical volume it exposes. It also keeps state such as the
 * active flag, block count, used and available volume counts, level, algorithm, layout, container,
 * member index and external superblock.
 */
using System.Collections.ObjectModel;
using System.Runtime.Serialization;

namespace Replay.Common.Contracts.Raid
{
    [DataContract(Name = "raidVolumeGroup", Namespace = "http://ralridor.com/management/api/2010/05")]
    public class RaidVolumeGroup
    {
        /// <summary>
        /// The signed fields (volume counts, Level, Algorithm and Member) start at -1, which keeps
        /// an unassigned field apart from an assigned 0. ChunkSize and Blocks start at 0, and
        /// strings start empty.
        /// </summary>
        public RaidVolumeGroup()
        {
            Name = string.Empty;
            Id = string.Empty;
            ChunkSize = 0;
            SuperblockFormat = RaidSuperblockFormat.None;
            // The constructor is the only place here that creates these two objects; callers fill
            // the collection and edit the logical volume in place.
            PhysicalVolumes = new Collection<RaidPhysicalVolume>();
            LogicalVolume = new RaidLogicalVolume();
            Active = false;
            Blocks = 0;
            UsedPhysicalVolumes = -1;
            AvailablePhysicalVolumes = -1;
            Level = -1;
            Algorithm = -1;
            Layout = string.Empty;
            Container = string.Empty;
            Member = -1;
            ExternalSuperblock = string.Empty;
        }

        [DataMember(Name = "name", Order = 1)]
        public string Name { get; set; }

        [DataMember(Name = "id", Order = 2)]
        public string Id { get; set; }

        [DataMember(Name = "chunkSize", Order = 3)]
        public uint ChunkSize { get; set; }

        [DataMember(Name = "superblockFormat", Order = 4)]
        public RaidSuperblockFormat SuperblockFormat { get; set; }

        /// <summary>
        /// The setter is private, so callers cannot replace the collection. The serializer still
        /// sets it during deserialization, and if the element is missing it stays null because the
        /// constructor is skipped.
        /// </summary>
        [DataMember(Name = "physicalVolumes", Order = 5)]
        public Collection<RaidPhysicalVolume> PhysicalVolumes { get; private set; }

        [DataMember(Name = "logicalVolume", Order = 6)]
        public RaidLogicalVolume LogicalVolume { get; private set; }

        [DataMember(Name = "active", Order = 7)]
        public bool Active { get; set; }

        [DataMember(Name = "blocks", Order = 8)]
        public ulong Blocks { get; set; }

        /// <summary>
        /// Signed so that -1 fits, unlike ChunkSize and Blocks, which are unsigned.
        /// </summary>
        [DataMember(Name = "usedPhysicalVolumes", Order = 9)]
        public int UsedPhysicalVolumes { get; set; }

        [DataMember(Name = "availablePhysicalVolumes", Order = 10)]
        public int AvailablePhysicalVolumes { get; set; }

        [DataMember(Name = "level", Order = 11)]
        public int Level { get; set; }

        [DataMember(Name = "algorithm", Order = 12)]
        public int Algorithm { get; set; }

        [DataMember(Name = "layout", Order = 13)]
        public string Layout { get; set; }

        [DataMember(Name = "container", Order = 14)]
        public string Container { get; set; }

        [DataMember(Name = "member", Order = 15)]
        public int Member { get; set; }

        [DataMember(Name = "externalSuperblock", Order = 16)]
        public string ExternalSuperblock { get; set; }
    }
}
