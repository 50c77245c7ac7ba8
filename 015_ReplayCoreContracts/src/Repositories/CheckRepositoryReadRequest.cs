/*
 * Child background job request whose only payload is the ID of the repository to read-check.
 */
namespace Replay.Core.Contracts.Repositories
{
    using System;
    using System.ComponentModel.DataAnnotations;
    using System.Runtime.Serialization;

    using BackgroundJobs;
    using Resources;

    [DataContract(Name = "checkRepositoryReadRequest", Namespace = "http://ralridor.com/management/api/2010/05")]
    public class CheckRepositoryReadRequest : ChildBackgroundJobRequest
    {
        /// <summary>
        /// Required cannot reject Guid.Empty, because a Guid value is never null; the display label
        /// comes from the localization resources.
        /// </summary>
        [Required]
        [Display(Name = "RepositoryName", ResourceType = typeof(CoreContractsLocalization))]
        [DataMember(Name = "repositoryId")]
        public Guid RepositoryId { get; set; }
    }
}
