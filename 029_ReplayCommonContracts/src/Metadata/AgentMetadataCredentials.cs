/*
 * Pairs an agent's Guid with its MetadataCredentials as a data contract. A collection contract
 * holds such pairs, and each one serializes as an "agentMetadataCredentials" element.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Runtime.Serialization;

using Replay.Common.Contracts.CollectionAlgorithms;

namespace Replay.Common.Contracts.Metadata
{
    [DataContract(Name = "agentMetadataCredentials", Namespace = "http://ralridor.com/management/api/2010/05")]
    [Serializable]
    public class AgentMetadataCredentials
    {
        [DataMember(Name = "agentId")]
        public Guid AgentId
        {
            get;
            set;
        }

        /// <summary>
        /// Changing this Name changes the element name on the wire, so writers and readers must
        /// agree on it.
        /// </summary>
        [DataMember(Name = "aetadataCredentials")]
        public MetadataCredentials MetadataCredentials
        {
            get;
            set;
        }
    }

    [CollectionDataContract(Name = "metadataCredentials", ItemName = "agentMetadataCredentials", Namespace = "http://ralridor.com/management/api/2010/05")]
    [Serializable]
    public class AgentMetadataCredentialsCollection : Collection<AgentMetadataCredentials>
    {
        public AgentMetadataCredentialsCollection()
        {
        }

        /// <summary>
        /// Collection&lt;T&gt;(IList&lt;T&gt;) wraps the given list instead of copying it, so later
        /// changes to that list show through this collection.
        /// </summary>
        public AgentMetadataCredentialsCollection(IList<AgentMetadataCredentials> agentCredentials) : base(agentCredentials)
        {
        }

        /// <summary>
        /// Adds the sequence's items to this collection's own new inner list, so the source is read
        /// but not wrapped.
        /// </summary>
        public AgentMetadataCredentialsCollection(IEnumerable<AgentMetadataCredentials> agentCredentials)
        {
            this.AddRange(agentCredentials);
        }
    }
}
