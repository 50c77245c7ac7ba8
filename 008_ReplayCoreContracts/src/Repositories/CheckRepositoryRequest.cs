using System;
using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;
using Replay.Core.Contracts.BackgroundJobs;
using Replay.Core.Contracts.Resources;

namespace Replay.Core.Contracts.Repositories
{
    /// <summary>
    /// Request to check repository.
    /// </summary>
    [DataContract(Name = "checkRepositoryRequest", Namespace = "http://contracts.example/management/api/2010/05")]
    public class CheckRepositoryRequest : ChildBackgroundJobRequest
    {
        /// <summary>
        /// Gets or sets the identifier of the repository.
        /// </summary>
        [Required]
        [Display(Name = "RepositoryName", ResourceType = typeof(CoreContractsLocalization))]
        [DataMember(Name = "repositoryName")]
        public Guid RepositoryId { get; set; }

        /// <summary>
        /// Gets or sets the repository file system IDs.
        /// </summary>
        [DataMember(Name = "repositoryFileSystemIdCollection")]
        public RepositoryFileSystemIdCollection RepositoryFileSystemIdCollection { get; set; }

        /// <summary>
        /// Gets or sets the a value to refresh the cache
        /// </summary>
        [DataMember(Name = "refreshRecoveryPointsCache")]
        public bool RefreshRecoveryPointsCache { get; set; }
    }
}
