using System;
using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;

using Replay.ServiceHost.Contracts.Configuration;

namespace Replay.Core.Contracts.Repositories
{
    /// <summary>
    /// Structure containing all information required to create a new NAS repository.
    /// </summary>
    [DataContract(Name = "newNasRepository", Namespace = "http://contracts.example/management/api/2010/05")]
    public class NewNasRepository
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="NewNasRepository"/> class.
        /// </summary>
        public NewNasRepository()
        {
            // Kept as a string because the property is an encrypted configuration item;
            // ReplicationOnly parses it back, and anything not parsing as true counts as false.
            this.IsReplicationOnly = bool.FalseString;
            // No size cap unless the caller sets one.
            this.MaxAzureStorageSize = ulong.MaxValue;
            // Dedupe cache and index files both default to Azure blob storage rather than local
            // disk.
            this.DedupeCacheLocationType = ResourceLocationType.AzureBlobs;
            this.IndexFilesLocationType = ResourceLocationType.AzureBlobs;
            // Zero is the explicit default for the in-memory metadata cache limit; what zero means
            // is left to the consumer.
            this.DatastoreMetadataCacheMaxSizeInBytes = 0;
        }

        /// <summary>
        /// Gets or sets the name of the instance.
        /// </summary>
        [DataMember(Name = "name")]
        public string Name { get; set; }

        /// <summary>
        /// Gets or sets the comment associated with this instance.
        /// </summary>
        [DataMember(Name = "comment"), DataType(DataType.MultilineText)]
        public string Comment { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether compression of NAS data is enabled. Default and recommendation is enabled.
        /// </summary>
        [DataMember(Name = "enableCompression")]
        public bool EnableCompression { get; set; }

        /// <summary>
        ///     Gets or sets a value indicating whether this instance should be used only for replication.
        /// </summary>
        [EncryptedConfigurationItem]
        [DataMember(Name = "isReplicationOnly")]
        public string IsReplicationOnly { get; set; }

        /// <summary>
        ///     Gets or sets the maximum concurrent operations permitted by the repository.
        /// </summary>
        [DataMember(Name = "maxConcurrentOperations")]
        public uint MaxConcurrentOperations { get; set; }

        /// <summary>
        /// Gets or sets the Storage Account Id.
        /// </summary>
        [EncryptedConfigurationItem]
        [DataMember(Name = "dataStorageAccount")]
        public Guid StorageAccountId { get; set; }

        /// <summary>
        /// Gets or sets the Data Directory.
        /// </summary>
        [DataMember(Name = "dataDirectory")]
        public string DataDirectory { get; set; }

        /// <summary>
        /// Gets or sets the built-in dedupe cache size.
        /// </summary>
        [DataMember(Name = "builtInDedupeCacheSize")]
        public ulong BuiltInDedupeCacheSize { get; set; }

        /// <summary>
        /// Gets or sets the Maximum Azure Storage Size.
        /// </summary>
        [DataMember(Name = "maxAzureStorageSize")]
        public ulong MaxAzureStorageSize { get; set; }

        /// <summary>
        /// Gets or sets the DedupeCache Location Backing.
        /// </summary>
        [DataMember(Name = "dedupeCacheLocationType")]
        public ResourceLocationType DedupeCacheLocationType { get; set; }

        /// <summary>
        /// Gets or sets the IndexFiles Location Backing.
        /// </summary>
        [DataMember(Name = "indexFilesLocationType")]
        public ResourceLocationType IndexFilesLocationType { get; set; }

        /// <summary>
        /// Gets or sets the Maximum in memory cache size in bytes.
        /// </summary>
        [DataMember(Name = "datastoreMetadataCacheMaxSizeInBytes")]
        public ulong DatastoreMetadataCacheMaxSizeInBytes { get; set; }

        /// <summary>
        /// Returns a value indicating whether the repository should only be used for replication.
        /// </summary>
        /// <returns>True if should be used only for replication else otherwise.</returns>
        public bool ReplicationOnly()
        {
            // TryParse accepts "True" or "false" in any letter case; null, empty or garbage text
            // yields false rather than throwing.
            bool result;
            return bool.TryParse(this.IsReplicationOnly, out result) && result;
        }
    }
}
