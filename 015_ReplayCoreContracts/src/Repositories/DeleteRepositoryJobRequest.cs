/*
 * Background job request naming a repository to delete, with two switches that widen the deletion
 * to the repository's content and to its containers.
 */
namespace Replay.Core.Contracts.Repositories
{
    using System;
    using System.Runtime.Serialization;

    using BackgroundJobs;

    [DataContract(Name = "deleteRepositoryJobRequest", Namespace = "http://ralridor.com/management/api/2010/05")]
    public class DeleteRepositoryJobRequest : BackgroundJobRequest
    {
        [DataMember(Name = "repositoryId")]
        public Guid RepositoryId { get; set; }

        /// <summary>
        /// Both flags default to false, so an unset request asks for neither extra deletion.
        /// </summary>
        [DataMember(Name = "deleteRepositoryContent")]
        public bool DeleteRepositoryContent { get; set; }

        [DataMember(Name = "deleteContainers")]
        public bool DeleteContainers { get; set; }
    }
}
