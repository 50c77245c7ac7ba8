namespace Replay.Core.Contracts.Dashboard
{
    using System.Collections.ObjectModel;
    using System.Runtime.Serialization;

    using Replay.Core.Contracts.Agents;

    /// <summary>
    /// Agent statuses to filter agents by.
    /// </summary>
    [CollectionDataContract(Name = "agentStatuses", ItemName = "agentStatus", Namespace = Namespaces.ReplayCoreTypesNamespace)]
    public class AgentStatusInfoCollection : Collection<AgentStatus>
    {
    }
}
