/*
 * Wraps a list of agent summaries so it serializes as agentSummaryMetadatas, with one
 * agentSummaryMetadata element per item.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Runtime.Serialization;
using Replay.Common.Contracts.CollectionAlgorithms;

namespace Replay.Common.Contracts.Metadata
{
    [CollectionDataContract(
        Name = "agentSummaryMetadatas",
        ItemName = "agentSummaryMetadata",
        Namespace = ServiceCommunicationNamespaces.CoreWebApiNamespace)]
    public class AgentSummaryMetadataCollection : Collection<AgentSummaryMetadata>
    {
        public AgentSummaryMetadataCollection()
        {
        }

        public AgentSummaryMetadataCollection(IEnumerable<AgentSummaryMetadata> agentSummaryMetadatas)
        {
            // Copies the given items in enumeration order through the AddRange extension from the
            // collection algorithms namespace.
            this.AddRange(agentSummaryMetadatas);
        }
    }
}
