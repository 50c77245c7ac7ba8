namespace Replay.Core.Contracts.Dashboard
{
    using System.Runtime.Serialization;

    using Replay.Core.Contracts.Agents;

    /// <summary>
    /// A protected or replicated agent as the dashboard shows it.
    /// </summary>
    [DataContract(Name = "dashboardAgentInfo", Namespace = Namespaces.ReplayCoreTypesNamespace)]
    public class DashboardAgentInfo
    {
        [DataMember(Name = "agentId")]
        public string AgentId { get; set; }

        [DataMember(Name = "displayName")]
        public string DisplayName { get; set; }

        [DataMember(Name = "status")]
        public AgentStatus Status { get; set; }
    }
}
