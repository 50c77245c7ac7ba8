using System;
using System.Runtime.Serialization;

namespace Replay.Core.Contracts.Repositories.Caching
{
    /// <summary>
    /// Get cache parameters for repository
    /// </summary>
    [DataContract(Name = "repositoryCacheInfo", Namespace = "http://contracts.example/management/api/2010/05")]
    public class RepositoryCacheInfo
    {
        /// <summary>
        /// Gets or sets the repository id
        /// </summary>
        [DataMember(Name = "repositoryId")]
        public Guid RepositoryId { get; set; }

        /// <summary>
        /// Gets or set repository cache parameters
        /// </summary>
        [DataMember(Name = "repositoryCacheParameters")]
        public RepositoryCacheParameters RepositoryCacheParameters { get; set; }
    }
}
