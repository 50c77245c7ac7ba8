namespace Replay.Core.Contracts.Dashboard
{
    using System.Collections.ObjectModel;
    using System.Runtime.Serialization;

    /// <summary>
    /// The dashboard's agents of one agent type.
    /// </summary>
    [CollectionDataContract(Name = "dashboardAgentInfos", ItemName = "dashboardAgentInfo", Namespace = Namespaces.ReplayCoreTypesNamespace)]
    public class DashboardAgentInfoCollection : Collection<DashboardAgentInfo>
    {
    }
}
