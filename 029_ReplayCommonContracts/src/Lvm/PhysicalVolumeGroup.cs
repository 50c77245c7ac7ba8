/*
 * Data contract for a volume group: its name, id, extent size, and its physical and logical
 * volumes, serialized in that order.
 */
using System.Collections.ObjectModel;
using System.Runtime.Serialization;

namespace Replay.Common.Contracts.Lvm
{
    [DataContract(Name = "physicalVolumeGroup", Namespace = "http://ralridor.com/management/api/2010/05")]
    public class PhysicalVolumeGroup
    {
        /// <summary>
        /// Starts both lists empty for groups built in code; deserialization skips this
        /// constructor, so lists absent from a payload stay null, and private setters keep callers
        /// from swapping the lists out.
        /// </summary>
        public PhysicalVolumeGroup()
        {
            PhysicalVolumes = new Collection<PhysicalVolume>();
            LogicalVolumes = new Collection<LogicalVolume>();
        }

        [DataMember(Name = "name", Order = 1)]
        public string Name { get; set; }

        [DataMember(Name = "id", Order = 2)]
        public string Id { get; set; }

        [DataMember(Name = "extentSize", Order = 3)]
        public uint ExtentSize { get; set; }

        [DataMember(Name = "physicalVolumes", Order = 4)]
        public Collection<PhysicalVolume> PhysicalVolumes
        {
            get;
            private set;
        }

        [DataMember(Name = "logicalVolumes", Order = 5)]
        public Collection<LogicalVolume> LogicalVolumes
        {
            get;
            private set;
        }
    }
}
