using System.Collections.ObjectModel;
using System.Runtime.Serialization;

namespace Replay.Common.Contracts.Lvm
{
    /// <summary>
    /// Linux logical volume as the agent reports it.
    /// </summary>
    [DataContract(Name = "logicalVolume", Namespace = "http://contracts.example/management/api/2010/05")]
    public class LogicalVolume
    {
        public LogicalVolume()
            : base()
        {
            // Segments has a private setter, so the deserializer fills it while callers only
            // change its contents.
            Segments = new Collection<LogicalVolumeSegment>();
        }

        [DataMember(Name = "name", Order = 1)]
        public string Name { get; set; }

        [DataMember(Name = "id", Order = 2)]
        public string Id { get; set; }

        [DataMember(Name = "segments", Order = 3)]
        public Collection<LogicalVolumeSegment> Segments { get; private set; }

        /// <summary>
        /// Native VSS supports up to 32 chars for volumes list rows (Provider.VolumeName), therefore the size is limited
        /// to 32. Supposed to be /dev/mapper/{GROUP_NAME}-{LV_NAME}-snap, but SDK doesn't allow GROUP_NAME and LV_NAME
        /// to have '-' character, therefore DeviceName doesn't exceed 32 character.
        /// Snapshot created via LVM command line utilities, expected to have DeviceName of size limited by 255.
        /// </summary>
        [DataMember(Name = "deviceName", Order = 4)]
        public string DeviceName { get; set; }

        /// <summary>
        /// Set when the device is also known under another path.
        /// </summary>
        [DataMember(Name = "deviceAltName", Order = 5)]
        public string DeviceAltName { get; set; }

        [DataMember(Name = "windowsGuidName", Order = 6)]
        public string WindowsGuidName { get; set; }
    }
}
