using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Runtime.Serialization;
using Replay.Common.Contracts.CollectionAlgorithms;
using Replay.Core.Contracts.Metadata;

namespace Replay.Core.Contracts.Agents
{
    /// <summary>
    /// Collection of agent ids
    /// </summary>
    [CollectionDataContract(Name = "agentIdsStringCollection", ItemName = "agentId", Namespace = ServiceNS.ManagementService)]
    public class AgentIdsStringCollection : Collection<string>
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="AgentIdsStringCollection"/> class.
        /// </summary>
        public AgentIdsStringCollection()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="AgentIdsStringCollection"/> class.
        /// </summary>
        /// <param name="agentIds">The Agent ids.</param>
        public AgentIdsStringCollection(IList<string> agentIds)
            : base(agentIds)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="AgentIdsStringCollection"/> class.
        /// </summary>
        /// <param name="agentIds">The Agent ids.</param>
        public AgentIdsStringCollection(IEnumerable<string> agentIds)
        {
            // Copies the items into this collection's own storage. The IList overload above wraps
            // the given list, so changes to it show through.
            this.AddRange(agentIds);
        }
    }
}
