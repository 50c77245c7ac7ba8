/*
 * Data contract that finishes a transfer of one agent's recovery point on a core. The three
 * identifying ids are set once by the constructor, and IsRetry is the only value that can change
 * afterwards.
 */
using System;
using System.Runtime.Serialization;
using Cloud.Common.Contracts.Storage;

namespace Cloud.DRaaS.Common.Contracts.Transfer
{
    [DataContract]
    public class FinishTransferRequest
    {
        public FinishTransferRequest(
            Guid coreId,
            Guid agentId,
            RecoveryPointId recoveryPointId)
        {
            AgentId = agentId;
            CoreId = coreId;
            RecoveryPointId = recoveryPointId;
        }

        [DataMember]
        public Guid AgentId { get; private set; }

        [DataMember]
        public Guid CoreId { get; private set; }

        [DataMember]
        public RecoveryPointId RecoveryPointId { get; private set; }

        /// <summary>
        /// Only public setter in the class, so this flag is set after construction rather than
        /// passed in.
        /// </summary>
        [DataMember]
        public bool IsRetry { get; set; }
    }
}
