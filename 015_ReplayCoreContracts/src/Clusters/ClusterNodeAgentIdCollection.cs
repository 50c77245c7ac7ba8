namespace Replay.Core.Contracts.Clusters
{
    using System;
    using System.Collections.ObjectModel;
    using System.Runtime.Serialization;

    /// <summary>
    /// Represents a list of cluster node IDs.
    /// </summary>
    [Serializable]
    [CollectionDataContract(Name = "clusterAgentNodeCollection", Namespace = ManagementServiceSettings.ManagementServices)]
    public class ClusterNodeAgentIdCollection : Collection<Guid>
    {
    }
}
