/*
 * Data contract for one stripe of a segment: its number, a physical volume number and a start
 * extent, serialized in that order, with no defaults beyond zero.
 */
using System.Runtime.Serialization;

namespace Replay.Common.Contracts.Lvm
{
    [DataContract(Name = "logicalVolumeSegmentStripe", Namespace = "http://ralridor.com/management/api/2010/05")]
    public class LogicalVolumeSegmentStripe
    {
        [DataMember(Name = "number", Order = 1)]
        public uint Number { get; set; }

        [DataMember(Name = "physicalVolumeNumber", Order = 2)]
        public uint PhysicalVolumeNumber { get; set; }

        [DataMember(Name = "startExtent", Order = 3)]
        public ulong StartExtent { get; set; }
    }
}
