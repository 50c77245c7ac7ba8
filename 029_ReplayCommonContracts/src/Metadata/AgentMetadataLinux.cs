/*
 * Adds logical volume and RAID layout data to the general agent metadata for Linux machines,
 * serialized as the first and second members after the inherited ones.
 */
using Replay.Common.Contracts.Lvm;
using Replay.Common.Contracts.Raid;

using System.Runtime.Serialization;

namespace Replay.Common.Contracts.Metadata
{
    [DataContract(
            Name = "agentMetadataLinux",
            Namespace = ServiceCommunicationNamespaces.CoreWebApiNamespace)]
    public class AgentMetadataLinux : AgentMetadata
    {
        [DataMember(Name = "lvmMetadata", Order = 1)]
        public LvmMetadata LvmMetadata { get; set; }

        [DataMember(Name = "raidMetadata", Order = 2)]
        public RaidMetadata RaidMetadata { get; set; }
    }
}
