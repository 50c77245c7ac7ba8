/*
 * Serializable collection of agent–repository relationships, with each item written under its own
 * element name.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Runtime.Serialization;

namespace Replay.Core.Contracts.Replication
{
    [CollectionDataContract(Namespace = "http://ralridor.com/management/api/2010/05", Name = "agentRepositoryRelationships", ItemName = "agentRepositoryRelationship" )]
    public class AgentRepositoryRelationshipCollection : Collection<AgentRepositoryRelationship>
    {
        /// <summary>
        /// Collection&lt;T&gt; wraps the given list instead of copying it, so later changes to that
        /// list show through this collection.
        /// </summary>
        public AgentRepositoryRelationshipCollection(IList<AgentRepositoryRelationship> list) : base(list)
        {

        }

        public AgentRepositoryRelationshipCollection()
        {
        }
    }
}
