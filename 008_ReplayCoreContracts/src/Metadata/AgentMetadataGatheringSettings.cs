using System;
using System.Runtime.Serialization;

namespace Replay.Core.Contracts.Metadata
{
    /// <summary>
    /// Serialized under the contract name "agentMetadataGatheringSettings"; renaming the class does
    /// not change the wire name, but renaming a DataMember name does.
    /// </summary>
    [DataContract(Namespace = ProvisioningNamespaces.ApiNamespace, Name = "agentMetadataGatheringSettings")]
    [Serializable]
    public class AgentMetadataGatheringSettings
    {
        /// <summary>
        /// Each flag defaults to false, so metadata gathering stays on unless a sender sets it.
        /// </summary>
        [DataMember(Name = "disableSqlMetadata")]
        public bool DisableSqlMetadata { get; set; }

        [DataMember(Name = "disableExchangeMetadata")]
        public bool DisableExchangeMetadata { get; set; }

        [DataMember(Name = "disableOracleMetadata")]
        public bool DisableOracleMetadata { get; set; }

        /// <summary>
        /// Indicates whether the Core Settings value was updated in the agent
        /// the value TRUE means that the settings were updated on the agent side
        /// </summary>
        [DataMember(Name = "agentSettingsUpToDate")]
        public bool AgentSettingsUpToDate { get; set; }
    }
}
