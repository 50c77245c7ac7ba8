using System.Runtime.Serialization;

namespace Replay.Core.Contracts.Transfer
{
    /// <summary>
    /// Queue-wide settings, serialized under the data contract name "config".
    /// </summary>
    [System.Serializable]
    [DataContract(Name = "config", Namespace = CoreContracts.ManagementApiNamespace)]
    public class TransferQueueServiceConfiguration
    {
        /// <summary>
        /// Referenced by AgentTransferConfiguration as its default retry count, so changing this
        /// changes both defaults.
        /// </summary>
        public const int DefaultMaxRetries = 0;

        public TransferQueueServiceConfiguration()
        {
            // At most three transfers run at once by default.
            MaxConcurrentTransfers = 3;
            MaxRetries = DefaultMaxRetries;         // Per customer needs, after failure the job is excluded from queue after applying this value
        }

        [DataMember(Name = "maxConcurrentTransfers")]
        public uint MaxConcurrentTransfers { get; set; }

        /// <summary>
        /// maxRetries - how many times job queue service is to retry the transfer
        /// </summary>
        [DataMember(Name = "maxRetries")]
        public uint MaxRetries { get; set; }
    }
}
