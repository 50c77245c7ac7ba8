/*
 * Background job request that names one repository by ID and the read-check targets an integrity
 * check covers, flagged as a repository job through its interface.
 */
namespace Replay.Core.Contracts.Repositories
{
    using System;
    using System.Runtime.Serialization;

    using BackgroundJobs;
    using RecoveryPoints.Checks;

    [DataContract(Name = "checkRepositoryIntegrityRequest", Namespace = "http://ralridor.com/management/api/2010/05")]
    public class CheckRepositoryIntegrityJobRequest : BackgroundJobRequest, IRepositoryBackgroundJobRequest
    {
        /// <summary>
        /// Guid.Empty until a caller sets it.
        /// </summary>
        [DataMember(Name = "repositoryId")]
        public Guid RepositoryId { get; set; }

        [DataMember(Name = "targets")]
        public ReadCheckTargets Targets { get; set; }
    }
}
