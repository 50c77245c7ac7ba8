/*
 * A child background job request for a read check across a whole repository found by its id,
 * rather than over a list of volume images.
 */
namespace Replay.Core.Contracts.RecoveryPoints.Checks
{
    using System;
    using System.Runtime.Serialization;

    using Replay.Core.Contracts.BackgroundJobs;
    using Replay.Core.Contracts.Repositories;

    [DataContract(Name = "repositoryVolumesReadCheckJobRequest", Namespace = ReplayDataContractNamespace.Value)]
    public class RepositoryVolumesReadCheckJobRequest : ChildBackgroundJobRequest
    {
        [DataMember(Name = "repositoryId")]
        public Guid RepositoryId { get; set; }

        /// <summary>
        /// Uses the same wire name as the agent-level read check request.
        /// </summary>
        [DataMember(Name = "nullifyAbsentRecords")]
        public bool NullifyAbsentRecords { get; set; }

        /// <summary>
        /// Targets that are supposed to be verified.
        /// </summary>
        [DataMember(Name = "targets")]
        public ReadCheckTargets Targets { get; set; }

        /// <summary>
        /// The wire name here is mode, while the agent-level request uses readCheckMode, so
        /// payloads for the two types are not interchangeable.
        /// </summary>
        [DataMember(Name = "mode")]
        public ReadCheckMode ReadCheckMode { get; set; }
    }
}
