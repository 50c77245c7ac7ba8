/*
 * Job request derived from BackgroundJobRequest that adds no members; its contract name identifies
 * it when serialized.
 */
using System.Runtime.Serialization;
using Replay.Core.Contracts.BackgroundJobs;
using Replay.Core.Contracts.Metadata;

namespace Replay.Core.Contracts.Metadata
{
    [DataContract(Namespace = Namespaces.Current, Name = "refreshAgentsMetadataJobRequest")]
    public class RefreshAgentsMetadataJobRequest : BackgroundJobRequest
    {
    }
}
