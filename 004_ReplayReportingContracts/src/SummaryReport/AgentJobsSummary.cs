/*
 * Job summary for one agent: its display name, its protected volumes, and a list of succeeded,
 * failed and canceled counts for each job type.
 */
namespace Replay.Reporting.Contracts.SummaryReport
{
    using System;
    using System.Runtime.Serialization;
    using Replay.Common.Contracts.CollectionDataContracts;

    [DataContract(Name = "agentJobsSummary", Namespace = ManagementNamespace.Namespace)]
    public class AgentJobsSummary
    {
        [DataMember(Name = "agentDisplayName")]
        public String AgentDisplayName { get; set; }

        [DataMember(Name = "protectedVolumes")]
        public StringCollection ProtectedVolumes { get; set; }

        [DataMember(Name = "jobsSummary")]
        public JobsStatisticCollection JobsSummary { get; set; }
    }
}
