using System;
using System.Runtime.Serialization;
using Replay.Common.Contracts.Metadata;
using Replay.Core.Contracts.Encryption;
using Replay.Core.Contracts.RecoveryPoints;

namespace Cloud.DRaaS.Common.Contracts.Transfer
{
    /// <summary>
    /// Starts the transfer of a recovery point of one agent: its metadata, its volume images and the
    /// key its data is encrypted with.
    /// </summary>
    [DataContract]
    public class StartTransferRequest
    {
        public StartTransferRequest(Guid coreId, Guid agentId, AgentMetadata agentMetadata, VolumeImageInfoCollection volumeImages, string agentDisplayName, ExportedKey exportedKey)
        {
            CoreId = coreId;
            AgentId = agentId;
            AgentMetadata = agentMetadata;
            VolumeImages = volumeImages;
            AgentDisplayName = agentDisplayName;
            ExportedKey = exportedKey;
        }

        [DataMember]
        public Guid CoreId { get; private set; }

        [DataMember]
        public Guid AgentId { get; private set; }

        [DataMember]
        public AgentMetadata AgentMetadata { get; private set; }

        [DataMember]
        public VolumeImageInfoCollection VolumeImages { get; private set; }

        [DataMember]
        public string AgentDisplayName { get; private set; }

        [DataMember]
        public ExportedKey ExportedKey { get; private set; }
    }
}
