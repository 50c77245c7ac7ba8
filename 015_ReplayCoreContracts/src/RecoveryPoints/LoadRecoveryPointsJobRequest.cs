/*
 * A child background job request to load recovery points from one repository, given by id and also
 * carrying its name.
 */
namespace Replay.Core.Contracts.RecoveryPoints
{
    using System;
    using System.Runtime.Serialization;

    using Replay.Core.Contracts.BackgroundJobs;
    using Replay.Core.Contracts.Repositories;

    [DataContract(Name = "loadRecoveryPointsJobRequest", Namespace = ReplayDataContractNamespace.Value)]
    public class LoadRecoveryPointsJobRequest : ChildBackgroundJobRequest
    {
        #region Properties

        [DataMember(Name = "repositoryId")]
        public Guid RepositoryId { get; set; }

        /// <summary>
        /// The name travels alongside the id. Nothing here checks that the two refer to the same
        /// repository.
        /// </summary>
        [DataMember(Name="repositoryName")]
        public string RepositoryName { get; set; }

        #endregion
    }
}
