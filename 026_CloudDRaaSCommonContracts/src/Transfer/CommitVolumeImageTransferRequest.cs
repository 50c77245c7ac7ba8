/*
 * Data contract for committing volume image transfers, naming a core and an agent, the volume
 * images involved and the recovery point they belong to.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using Cloud.Common.Contracts.Storage;

namespace Cloud.DRaaS.Common.Contracts.Transfer
{
    [DataContract]
    public class CommitVolumeImageTransferRequest
    {
        [DataMember]
        public Guid CoreId { get; set; }

        [DataMember]
        public Guid AgentId { get; set; }

        /// <summary>
        /// Declared as IEnumerable, so the concrete collection is whatever the caller assigns.
        /// </summary>
        [DataMember]
        public IEnumerable<VolumeImageId> VolumeImageIds { get; set; }

        [DataMember]
        public RecoveryPointId RecoveryPointId { get; set; }
    }
}
