/*
 * Serializable summary of one volume image: its id, its recovery point id, the driver volume Guid,
 * the volume name and the size. It is the data-contract counterpart of VolumeImage without the
 * image links.
 */
namespace Cloud.DRaaS.Common.Contracts.Rollup
{
    using System;
    using System.Runtime.Serialization;
    using Cloud.Common.Contracts.Storage;

    [DataContract(Name = "VolumeImageInfo", Namespace = Core.CoreConstants.DataContractNamespace)]
    public class VolumeImageInfo
    {
        [DataMember(EmitDefaultValue = false)]
        public VolumeImageId Id { get; set; }

        [DataMember(EmitDefaultValue = false)]
        public RecoveryPointId RecoveryPointId { get; set; }

        [DataMember(EmitDefaultValue = false)]
        public Guid DriverVolumeId { get; set; }

        [DataMember(EmitDefaultValue = false)]
        public string VolumeName { get; set; }

        [DataMember(EmitDefaultValue = false)]
        public ulong Size { get; set; }
    }
}
