/*
 * Linux form of the agent summary, adding logical volume and RAID data. The base type lists it as
 * a known type, so it can travel wherever a summary is expected.
 */
using Replay.Common.Contracts.Lvm;
using Replay.Common.Contracts.Raid;

using System.Runtime.Serialization;

namespace Replay.Common.Contracts.Metadata
{
    [DataContract(
            Name = "agentSummaryMetadataLinux",
            Namespace = ServiceCommunicationNamespaces.CoreWebApiNamespace)]
    public class AgentSummaryMetadataLinux : AgentSummaryMetadata
    {
        [DataMember(Name = "lvmMetadata", Order = 1)]
        public LvmMetadata LvmMetadata { get; set; }

        [DataMember(Name = "raidMetadata", Order = 2)]
        public RaidMetadata RaidMetadata { get; set; }
    }
}
