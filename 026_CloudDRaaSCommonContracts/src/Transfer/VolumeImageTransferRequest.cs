/*
 * Data contract that addresses one volume image of a recovery point for a given core and agent,
 * along with custom volume metadata.
 */
using System;
using System.Runtime.Serialization;
using Cloud.Common.Contracts.Storage;
using Cloud.DRaaS.Common.Contracts.Metadata;

namespace Cloud.DRaaS.Common.Contracts.Transfer
{
    [DataContract]
    [KnownType(typeof(IncompleteVolumeImageTransferRequest))]
    public class VolumeImageTransferRequest
    {
        [DataMember]
        public Guid CoreId { get; set; }

        [DataMember]
        public Guid AgentId { get; set; }

        [DataMember]
        public VolumeImageId VolumeImageId { get; set; }

        [DataMember]
        public RecoveryPointId RecoveryPointId { get; set; }

        [DataMember]
        public VolumeCustomMetadata CustomMetadata { get; set; }
    }
}
