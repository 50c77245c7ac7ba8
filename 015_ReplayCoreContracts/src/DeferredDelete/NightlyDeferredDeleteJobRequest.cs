/*
 * Data contract for a repository-scoped background job request that carries the repository id and
 * a duration limit.
 */
using System;

using Replay.Core.Contracts.BackgroundJobs;

using System.Runtime.Serialization;

namespace Replay.Core.Contracts.DeferredDelete
{
    [DataContract(
        Name = "nightlyDeferredDeleteJobRequest",
        Namespace = O3Namespace.Management.Api._2010._05)]
    public class NightlyDeferredDeleteJobRequest : BackgroundJobRequest, IRepositoryBackgroundJobRequest
    {
        [DataMember(Name = "repositoryId")]
        public Guid RepositoryId { get; set; }

        /// <summary>
        /// Uses the same data member name, "maxJobDurationTime", as NightlyDeferredDeleteSettings.
        /// </summary>
        [DataMember(Name = "maxJobDurationTime")]
        public TimeSpan MaxJobDurationTime { get; set; }
    }
}
