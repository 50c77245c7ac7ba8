/*
 * Data contract holding the meta name and image name of one RAID1 entry in a segment, serialized
 * in that order.
 */
using System.Runtime.Serialization;

namespace Replay.Common.Contracts.Lvm
{
    [DataContract(Name = "logicalVolumeSegmentRaid1", Namespace = "http://ralridor.com/management/api/2010/05")]
    public class LogicalVolumeSegmentRaid1
    {
        [DataMember(Name = "metaName", Order = 1)]
        public string MetaName { get; set; }

        [DataMember(Name = "imageName", Order = 2)]
        public string ImageName { get; set; }
    }
}
