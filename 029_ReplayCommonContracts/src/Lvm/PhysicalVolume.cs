/*
 * Data contract for one physical volume: its number and id, the backing device with its size and
 * start, its range of physical extents, and the physical disk number and volume index it maps to.
 * All members are plain settable values serialized in the listed order with no constructor
 * defaults, so the id and device strings start null.
 */
using System.Runtime.Serialization;

namespace Replay.Common.Contracts.Lvm
{
    [DataContract(Name = "physicalVolume", Namespace = "http://ralridor.com/management/api/2010/05")]
    public class PhysicalVolume
    {
        [DataMember(Name = "number", Order = 1)]
        public uint Number { get; set; }

        [DataMember(Name = "id", Order = 2)]
        public string Id { get; set; }

        [DataMember(Name = "device", Order = 3)]
        public string Device { get; set; }

        [DataMember(Name = "deviceSize", Order = 4)]
        public ulong DeviceSize { get; set; }

        [DataMember(Name = "physicalExtentStart", Order = 5)]
        public ulong PhysicalExtentStart { get; set; }

        [DataMember(Name = "physicalExtentCount", Order = 6)]
        public ulong PhysicalExtentCount { get; set; }

        [DataMember(Name = "deviceStart", Order = 7)]
        public ulong DeviceStart { get; set; }

        [DataMember(Name = "physicalDiskNumber", Order = 8)]
        public uint PhysicalDiskNumber { get; set; }

        [DataMember(Name = "physicalDiskVolumeIndex", Order = 9)]
        public uint PhysicalDiskVolumeIndex { get; set; }
    }
}
