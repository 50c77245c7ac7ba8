using System;
using System.Collections.ObjectModel;
using System.Runtime.Serialization;
using Replay.Core.Contracts.Agents;

namespace Replay.Core.Contracts.Backup
{
    /// <summary>
    /// Represents relationship between node and collection of related agents.
    /// </summary>
    [Serializable]
    [DataContract(
             Name = "coreAgentsRelationship",
             Namespace = "http://ralridor.com/management/api/2010/05")]
    public class CoreAgentsRelationship
    {
        /// <summary>
        /// Gets or sets the identifier of the Appliance.
        /// </summary>
        [DataMember(Name = "coreId")]
        public Guid CoreId { get; set; }
        
        /// <summary>
        /// Gets or sets a collection of DR resource identifiers.
        /// </summary>
        [DataMember(Name = "agentIds")]
        public AgentIdsCollection AgentIds { get; set; }
    }     

    /// <summary>
    /// Represents a collection of <see cref="CoreAgentsRelationship"/>.
    /// </summary>
    [Serializable]
    [CollectionDataContract(
        Name = "coreAgentsRelationships", 
        ItemName = "coreAgentsRelationship",
        Namespace = "http://ralridor.com/management/api/2010/05"
        )]

    public class CoreAgentsRelationshipCollection : Collection<CoreAgentsRelationship>
    {
        /// <summary>
        /// The empty constructor starts with a new empty list.
        /// </summary>
        public CoreAgentsRelationshipCollection()
        {            
        }

        /// <summary>
        /// This constructor wraps the given list instead of copying it, as
        /// Collection&lt;T&gt;(IList&lt;T&gt;) does. Later changes to that list show up here, and a
        /// read-only list makes Add throw.
        /// </summary>
        public CoreAgentsRelationshipCollection(System.Collections.Generic.IList<CoreAgentsRelationship> list)
            : base(list)
        {            
        }
    }
}
