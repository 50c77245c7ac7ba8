/*
 * Data contract for a child background job that deletes a file version from a repository. Only
 * RepositoryId is a data member, so FileVersion is not serialized.
 */
using System;
using Replay.Core.Contracts.BackgroundJobs;
using Replay.Core.Contracts.Repositories;
using System.Runtime.Serialization;

namespace Replay.Core.Contracts.DeferredDelete
{
    [DataContract(
        Name = "childIndexFileDeleteJobRequest", Namespace = O3Namespace.Management.Api._2010._05)]
    public class ChildIndexFileDeleteJobRequest : ChildBackgroundJobRequest
    {
        [DataMember(Name = "repositoryId")]
        public Guid RepositoryId { get; set; }

        public IFileVersion FileVersion { get; set; }
    }
}
