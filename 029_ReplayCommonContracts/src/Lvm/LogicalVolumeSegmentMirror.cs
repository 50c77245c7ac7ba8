/*
 * Data contract for one mirror entry of a segment: a name, a number and an unsigned 64-bit value,
 * serialized in that order.
 */
using System.Runtime.Serialization;

namespace Replay.Common.Contracts.Lvm
{
    [DataContract(Name = "logicalVolumeSegmentMirror", Namespace = "http://ralridor.com/management/api/2010/05")]
    public class LogicalVolumeSegmentMirror
    {
        [DataMember(Name = "name", Order = 1)]
        public string Name { get; set; }

        [DataMember(Name = "number", Order = 2)]
        public uint Number { get; set; }

        [DataMember(Name = "value", Order = 3)]
        public ulong Value { get; set; }
    }
}
