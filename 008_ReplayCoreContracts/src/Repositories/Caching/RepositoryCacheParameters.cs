using System.Runtime.Serialization;

namespace Replay.Core.Contracts.Repositories.Caching
{
    /// <summary>
    /// Represents repository cache configuration towards agents.
    /// </summary>
    [DataContract(Namespace = ProvisioningNamespaces.ApiNamespace, Name = "repositoryCacheParameters")]
    public class RepositoryCacheParameters
    {
        /// <summary>
        /// Gets or sets a value indicating whether the on-premise file system cache enabled or not.
        /// </summary>
        [DataMember(Name ="fileSystemCacheEnabled")]
        public bool FileSystemCacheEnabled { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether the repository cache is too old.
        /// </summary>
        [DataMember(Name = "repositoryCacheTooOld")]
        public bool RepositoryCacheTooOld { get; set; }
    }
}
