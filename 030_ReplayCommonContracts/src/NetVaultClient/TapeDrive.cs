/*
 * Data contract for one drive in a tape device: its bay and bay identifier, block size, drive
 * identity and name, details of the loaded media, a media-present flag and a status. Each property
 * is serialized under a fixed camel-case name, so renaming a property leaves the wire format
 * unchanged.
 */
using System;
using System.Runtime.Serialization;

namespace Replay.Common.Contracts.NetVaultClient
{
    [DataContract(
        Name = "tapeDrive",
        Namespace = "http://ralridor.com/management/api/2010/05"
        )]
    public class TapeDrive
    {
        [DataMember(Name = "bay")]
        public String Bay { get; set; }

        [DataMember(Name = "bayId")]
        public String BayId { get; set; }

        [DataMember(Name = "blockSize")]
        public Int32 BlockSize { get; set; }

        [DataMember(Name = "driveId")]
        public String DriveId { get; set; }

        [DataMember(Name = "driveName")]
        public String DriveName { get; set; }

        [DataMember(Name = "mediaId")]
        public String MediaId { get; set; }

        [DataMember(Name = "mediaLabel")]
        public String MediaLabel { get; set; }

        [DataMember(Name = "mediaName")]
        public String MediaName { get; set; }

        [DataMember(Name = "mediaPresent")]
        public Boolean MediaPresent { get; set; }

        [DataMember(Name = "status")]
        public DeviceStatus Status { get; set; }
    }
}
