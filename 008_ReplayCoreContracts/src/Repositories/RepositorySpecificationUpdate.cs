using System;
using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;
using Replay.Core.Contracts.DedupeVolumeManager;

namespace Replay.Core.Contracts.Repositories
{
    /// <summary>
    /// Defines the repository specification update class.
    /// </summary>
    [Serializable, DataContract(
        Name = "reposSpecUpdate",
        Namespace = "http://contracts.example/management/api/2010/05")]
    public class RepositorySpecificationUpdate
    {
        /// <summary>
        /// Gets or sets the comment associated with this instance.
        /// </summary>
        [DataMember(Name = "comment"), DataType(DataType.MultilineText)]
        public string Comment { get; set; }

        /// <summary>
        /// Gets or sets the maximum concurrent Operations permitted by this volume.
        /// </summary>
        [DataMember(Name = "maxConcurrentOperations")]
        public uint MaxConcurrentOperations { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether this volume allows deduplication.
        /// </summary>
        [DataMember(Name = "enableDedupe")]
        public bool EnableDedupe { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether this volume allows compression.
        /// </summary>
        [DataMember(Name = "enableCompression")]
        public bool EnableCompression { get; set; }

        /// <summary>
        /// Gets or sets the repository Id this specification applies to.
        /// </summary>
        [DataMember(Name = "repositoryId")]
        public string RepositoryId { get; set; }

        /// <summary>
        /// Gets or sets the dedupe cache size.
        /// </summary>
        [DataMember(Name = "dedupeCacheSize")]
        public UInt64 DedupeCacheSize { get; set; }

        /// <summary>
        /// Gets or sets the maximum size of the azure storage.
        /// </summary>
        [DataMember(Name = "maxAzureStorageSize")]
        public UInt64 MaxAzureStorageSize { get; set; }
    }
}
