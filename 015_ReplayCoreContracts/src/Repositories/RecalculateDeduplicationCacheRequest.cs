/*
 * Child background job request that carries only a repository id, serialized under the name
 * repositoryId.
 */
using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;
using Replay.Core.Contracts.BackgroundJobs;
using Replay.Core.Contracts.Resources;

namespace Replay.Core.Contracts.Repositories
{
    [DataContract(Name = "recalculateDeduplicationCacheRequest", Namespace = "http://ralridor.com/management/api/2010/05")]
    public class RecalculateDeduplicationCacheRequest : ChildBackgroundJobRequest
    {
        /// <summary>
        /// Required marks the id for data annotation validation, and Display takes its label from
        /// the RepositoryName resource of CoreContractsLocalization.
        /// </summary>
        [Required]
        [Display(Name = "RepositoryName", ResourceType = typeof(CoreContractsLocalization))]
        [DataMember(Name = "repositoryId")]
        public System.Guid RepositoryId { get; set; }
    }
}
