/*
 * Root data contract that pairs the LVM configuration with its volume groups; the constructor
 * starts VolumeGroups empty, and unlike the group-level lists it has a public setter.
 */
using System.Collections.ObjectModel;
using System.Runtime.Serialization;

namespace Replay.Common.Contracts.Lvm
{
    [DataContract(Name = "lvmMetadata", Namespace = "http://ralridor.com/management/api/2010/05")]
    public class LvmMetadata
    {
        /// <summary>
        /// Static, so it is shared by all instances and never serialized.
        /// </summary>
        public static readonly uint BytesPerSector = 512;

        public LvmMetadata()
        {
            VolumeGroups = new Collection<PhysicalVolumeGroup>();
        }

        [DataMember(Name = "configuration", Order = 1)]
        public LvmConfiguration Configuration { get; set; }

        [DataMember(Name = "volumeGroups", Order = 2)]
        public Collection<PhysicalVolumeGroup> VolumeGroups { get; set; }
    }
}
