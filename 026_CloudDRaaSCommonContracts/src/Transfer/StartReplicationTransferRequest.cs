/*
 * Start-of-transfer contract for replication. It passes the core, agent, metadata, volume images,
 * display name and exported key to the StartTransferRequest base, and adds a recovery point id and
 * a creation timestamp.
 */
using System;
using System.Runtime.Serialization;
using Cloud.Common.Contracts.Storage;
using Cloud.DRaaS.Common.Contracts.RecoveryPoints;
using Replay.Core.Contracts.RecoveryPoints;
using Replay.Common.Contracts.Metadata;
using Replay.Core.Contracts.Encryption;

namespace Cloud.DRaaS.Common.Contracts.Transfer
{
    [DataContract]
    public class StartReplicationTransferRequest : StartTransferRequest
    {
        /// <summary>
        /// All values arrive here, and the two added properties have private setters, so the
        /// recovery point and timestamp stay fixed after construction.
        /// </summary>
        public StartReplicationTransferRequest(
            Guid coreId,
            Guid agentId,
            AgentMetadata agentMetadata,
            RecoveryPointId recoveryPointId,
            VolumeImageInfoCollection volumeImages,
            string agentDisplayName,
            DateTime utcCreateTimestamp,
            ExportedKey exportedKey)
            : base(coreId, agentId, agentMetadata, volumeImages, agentDisplayName, exportedKey)
        {
            RecoveryPointId = recoveryPointId;
            UtcCreateTimestamp = utcCreateTimestamp;
        }

        [DataMember]
        public RecoveryPointId RecoveryPointId { get; private set; }

        /// <summary>
        /// Stored exactly as passed: the constructor does not convert the DateTime to UTC or check
        /// its Kind.
        /// </summary>
        [DataMember]
        public DateTime UtcCreateTimestamp { get; private set; }

    }
}
