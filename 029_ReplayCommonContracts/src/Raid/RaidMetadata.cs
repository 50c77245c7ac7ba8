/*
 * Top-level RAID description, holding a collection of volume groups and three static sizing
 * constants that are not serialized.
 */
using System.Collections.ObjectModel;
using System.Runtime.Serialization;

namespace Replay.Common.Contracts.Raid
{
    [DataContract(Name = "raidMetadata", Namespace = "http://ralridor.com/management/api/2010/05")]
    public class RaidMetadata
    {
        public RaidMetadata()
        {
            VolumeGroups = new Collection<RaidVolumeGroup>();
        }

        /// <summary>
        /// Static readonly rather than const, so the value is read at run time. For example, 2048
        /// metadata sectors of 512 bytes span 1,048,576 bytes.
        /// </summary>
        public static readonly uint BytesPerSector = 512;

        public static readonly uint MetadataSectors = 2048;

        public static readonly uint DdfBlockSize = 65536;

        [DataMember(Name = "volumeGroups", Order = 1)]
        public Collection<RaidVolumeGroup> VolumeGroups { get; set; }
    }
}
