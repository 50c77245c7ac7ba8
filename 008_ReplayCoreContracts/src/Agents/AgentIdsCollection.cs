using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Runtime.Serialization;
using Replay.Core.Contracts.Metadata;
using Replay.Common.Contracts.CollectionAlgorithms;

namespace Replay.Core.Contracts.Agents
{
    /// <summary>
    /// Collection of agent ids
    /// </summary>
    [Serializable]
    [CollectionDataContract(Name = "agentIds", ItemName = "agentId", Namespace = ServiceNS.ManagementService)]
    public class AgentIdsCollection : Collection<Guid>
    {
        /// <summary>
        /// Matches any id
        /// </summary>
        private static readonly Guid AnyId = Guid.Empty;

        /// <summary>
        /// Uses to create collection which matches any passed id
        /// </summary>
        public static Guid AnyIdPlaceholder
        {
            // Guid.Empty is used as the wildcard. A collection containing it is meant to match any
            // agent id, so Guid.Empty cannot also stand for a real agent.
            get { return AnyId; }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="AgentIdsCollection"/> class.
        /// </summary>
        public AgentIdsCollection()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="AgentIdsCollection"/> class with one agent id.
        /// </summary>
        /// <param name="agentId">The Agent id.</param>
        public AgentIdsCollection(Guid agentId)
        {
            Add(agentId);
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="AgentIdsCollection"/> class.
        /// </summary>
        /// <param name="agentIds">The Agent ids.</param>
        public AgentIdsCollection(IList<Guid> agentIds)
            : base(agentIds)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="AgentIdsCollection"/> class.
        /// </summary>
        /// <param name="agentIds">The Agent ids.</param>
        public AgentIdsCollection(IEnumerable<Guid> agentIds)
        {
            // Copies the items into this collection's own storage. The IList overload above wraps
            // the list instead.
            this.AddRange(agentIds);
        }
    }
}
