using System;
using System.Runtime.Serialization;
using Replay.Common.Contracts.Metadata.Storage;
using Replay.Core.Contracts.BackgroundJobs;

namespace Replay.Core.Contracts.Transfer
{
    /// <summary>
    /// Snapshot of one queue entry as reported to clients.
    /// </summary>
    [DataContract(Name = "xferQueueEntryInfo", Namespace = CoreContracts.ManagementApiNamespace)]
    public class TransferQueueEntryInfo
    {
        /// <summary>
        /// Agent Id to be transfered
        /// </summary>
        [DataMember(Name = "agentId")]
        public Guid AgentId { get; set; }

        /// <summary>
        /// Transfer Id of current transfer
        /// </summary>
        [DataMember(Name = "transferId")]
        public Guid TransferId { get; set; }

        /// <summary>
        /// Volumes to be transfered
        /// </summary>
        [DataMember(Name = "volumeNames")]
        public VolumeNameCollection VolumeNames { get; set; }

        /// <summary>
        /// Background job info of current transfer job
        /// </summary>
        [DataMember(Name = "transferJobInfo")]
        public BackgroundJobInfo TransferJobInfo { get; set; }

        /// <summary>
        /// Transfer Priority
        /// </summary>
        [DataMember(Name = "priority")]
        public int Priority { get; set; }

        /// <summary>
        /// Retry Count
        /// </summary>
        [DataMember(Name = "retryCount")]
        public int RetryCount { get; set; }

        /// <summary>
        /// Last Error
        /// </summary>
        [DataMember(Name = "lastError")]
        public WCFClientBase.EncapsulatedException LastError { get; set; }

        /// <summary>
        /// Status of transfer
        /// </summary>
        [DataMember(Name = "status")]
        public TransferQueueEntryStatus Status { get; set; }
    }
}
