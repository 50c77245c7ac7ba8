using System.Runtime.Serialization;

namespace Replay.Common.Contracts.Metadata
{
    /// <summary>
    /// Reduced version of <see cref="AgentMetadataEsxVirtualMachine"/> that is used only from Data Protection service
    /// when the user selects machines whose metadata should be resolved. Do NOT add members to this class without confering with
    /// the Data Protection service developers
    /// </summary>
    [DataContract(Name = "agentSummaryMetadataEsxVirtualMachine", Namespace = "http://ralridor.com/management/api/2010/05")]
    public class AgentSummaryMetadataEsxVirtualMachine : AgentSummaryMetadata
    {
        /// <summary>
        /// Order fixes the member sequence after the base-class members.
        /// </summary>
        [DataMember(Name = "changeTrackingEnabled", Order = 1)]
        public bool ChangeTrackingEnabled { get; set; }

        [DataMember(Name = "hasDisksOnNfsDatastore", Order = 2)]
        public bool HasDisksOnNfsDatastore { get; set; }

        [DataMember(Name = "hasSnapshots", Order = 3)]
        public bool HasSnapshots { get; set; }
    }
}
