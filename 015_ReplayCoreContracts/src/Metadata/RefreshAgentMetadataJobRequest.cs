/*
 * Job request derived from ChildBackgroundJobRequest that adds no members; its contract name
 * refreshAgentMetadataJobRequest identifies it when serialized.
 */
using System.Runtime.Serialization;
using Replay.Core.Contracts.BackgroundJobs;
using Replay.Core.Contracts.Metadata;

namespace Replay.Core.Contracts.Metadata
{
    [DataContract(Namespace = Namespaces.Current, Name = "refreshAgentMetadataJobRequest")]
    public class RefreshAgentMetadataJobRequest : ChildBackgroundJobRequest
    {
    }
}
