using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Runtime.Serialization;

namespace Replay.Common.Contracts.Virtualization.HyperV
{
    /// <summary>
    /// A Cluster Agent Identifiers collection data object
    /// Responsible for transferring Cluster Agent Identifiers over Wcf.
    /// </summary>
    [Serializable]
    [CollectionDataContract(Name = "clusterAgentIds", ItemName = "clusterAgentId", Namespace = StringLiterals.ManagementApiNamespace)]
    public class ClusterAgentIdsCollection : Collection<string>
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ClusterAgentIdsCollection"/> class.
        /// </summary>
        public ClusterAgentIdsCollection()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ClusterAgentIdsCollection"/> class.
        /// </summary>
        /// <param name="agentsIds">The agents ids.</param>
        public ClusterAgentIdsCollection(IEnumerable<string> agentsIds)
            : base(agentsIds.ToList())
        {
        }
    }
}
