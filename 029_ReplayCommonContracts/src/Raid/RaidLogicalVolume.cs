/*
 * Describes a RAID logical volume: its name, id, type, device names, Windows GUID name, device
 * size and home host.
 */
using System.Runtime.Serialization;

namespace Replay.Common.Contracts.Raid
{
    [DataContract(Name = "raidLogicalVolume", Namespace = "http://ralridor.com/management/api/2010/05")]
    public class RaidLogicalVolume
    {
        /// <summary>
        /// Every string starts empty and Type starts as RaidLogicalVolumeType.None, so on a
        /// constructed instance an unset field reads as empty rather than null. Received instances
        /// bypass this constructor, so a missing element there stays null or default.
        /// </summary>
        public RaidLogicalVolume()
        {
            Name = string.Empty;
            Id = string.Empty;
            Type = RaidLogicalVolumeType.None;
            DeviceName = string.Empty;
            DeviceAltName = string.Empty;
            WindowsGuidName = string.Empty;
            DeviceSize = 0;
            HomeHost = string.Empty;
        }

        [DataMember(Name = "name", Order = 1)]
        public string Name { get; set; }

        [DataMember(Name = "id", Order = 2)]
        public string Id { get; set; }

        [DataMember(Name = "type", Order = 3)]
        public RaidLogicalVolumeType Type { get; set; }

        [DataMember(Name = "deviceName", Order = 4)]
        public string DeviceName { get; set; }

        [DataMember(Name = "deviceAltName", Order = 5)]
        public string DeviceAltName { get; set; }

        [DataMember(Name = "windowsGuidName", Order = 6)]
        public string WindowsGuidName { get; set; }

        /// <summary>
        /// Unsigned 64-bit; this class does not fix the unit of the size.
        /// </summary>
        [DataMember(Name = "deviceSize", Order = 7)]
        public ulong DeviceSize { get; set; }

        [DataMember(Name = "homeHost", Order = 8)]
        public string HomeHost { get; set; }
    }
}
