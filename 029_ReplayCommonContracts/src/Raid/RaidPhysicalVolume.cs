/*
 * Describes one RAID physical volume: its number and id, device and device size, extent start and
 * count, device start, physical disk number and its volume index on that disk.
 */
using System.Runtime.Serialization;

namespace Replay.Common.Contracts.Raid
{
    [DataContract(Name = "raidPhysicalVolume", Namespace = "http://ralridor.com/management/api/2010/05")]
    public class RaidPhysicalVolume
    {
        /// <summary>
        /// Numbers start at zero and strings start empty. Because Number and PhysicalDiskNumber
        /// also start at 0, a default instance looks the same as one set to volume or disk 0.
        /// </summary>
        public RaidPhysicalVolume()
        {
            Number = 0;
            Id = string.Empty;
            Device = string.Empty;
            DeviceSize = 0;
            PhysicalExtentStart = 0;
            PhysicalExtentCount = 0;
            DeviceStart = 0;
            PhysicalDiskNumber = 0;
            PhysicalDiskVolumeIndex = 0;
        }

        [DataMember(Name = "number", Order = 1)]
        public uint Number { get; set; }

        [DataMember(Name = "id", Order = 2)]
        public string Id { get; set; }

        [DataMember(Name = "device", Order = 3)]
        public string Device { get; set; }

        [DataMember(Name = "deviceSize", Order = 4)]
        public ulong DeviceSize { get; set; }

        /// <summary>
        /// Extent start and count are kept apart from DeviceStart; this class does no conversion
        /// between extents and device offsets.
        /// </summary>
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
