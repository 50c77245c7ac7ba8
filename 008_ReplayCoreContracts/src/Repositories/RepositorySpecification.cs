using System;
using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;
using Replay.Core.Contracts.DedupeVolumeManager;
using Replay.ServiceHost.Contracts.Configuration;

namespace Replay.Core.Contracts.Repositories
{
    /// <summary>
    /// Defines the repository specification class.
    /// </summary>
    [Serializable, DataContract(
        Name = "reposSpec",
        Namespace = "http://contracts.example/management/api/2010/05")]
    public class RepositorySpecification
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="RepositorySpecification"/> class.
        /// </summary>
        public RepositorySpecification()
        {
            // Compression and dedupe are on by default, with striped allocation and at most 64
            // concurrent operations.
            this.EnableCompression = true;
            this.EnableDedupe = true;

            this.AllocationPolicy = AllocationPolicy.Striped;
            this.MaxConcurrentOperations = 64;

            // Stored as text because it is an encrypted configuration item; read it through the
            // IsReplicationOnly extension rather than comparing strings.
            this.IsReplicationOnly = bool.FalseString;
        }

        /// <summary>
        /// Gets or sets the name of this instance.
        /// </summary>
        [DataMember(Name = "name")]
        public string Name { get; set; }

        /// <summary>
        /// Gets or sets the comment associated with this instance.
        /// </summary>
        [DataMember(Name = "comment"), DataType(DataType.MultilineText)]
        public string Comment { get; set; }

        /// <summary>
        /// Gets or sets the disk Allocation policy for this volume.
        /// </summary>
        [DataMember(Name = "allocationPolicy")]
        public AllocationPolicy AllocationPolicy { get; set; }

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
        /// Gets or sets a value indicating whether auto repair is enabled for the volume directory.
        /// </summary>
        [DataMember(Name = "enableDirectoryAutoRepair")]
        public bool EnableDirectoryAutoRepair { get; set; }

        /// <summary>
        ///     Gets or sets a value indicating whether this instance should be used only for replication.
        /// </summary>
        [EncryptedConfigurationItem]
        [DataMember(Name = "isReplicationOnly")]
        public string IsReplicationOnly { get; set; }

        /// <summary>
        /// Gets or sets the size of the cache for deduplication.
        /// </summary>
        [DataMember(Name = "dedupeCacheSize")]
        public UInt64 DedupeCacheSize { get; set; }

        /// <summary>
        /// Gets or sets the maximum size of the data that needs to be placed in the repository.
        /// </summary>
        [DataMember(Name = "maxAzureStorageSize")]
        public UInt64 MaxAzureStorageSize { get; set; }
    }

    /// <summary>
    /// Provides method extensions for the <see cref="RepositorySpecification"/> class.
    /// </summary>
    public static class RepositorySpecificationExtensions
    {
        /// <summary>
        /// This finds out if the repository is to be used only for replication.
        /// </summary>
        /// <param name="specification">An instance of the <see cref="RepositorySpecification"/> class.</param>
        /// <returns>The state of the <see cref="RepositorySpecification.IsReplicationOnly"/> property.</returns>
        public static bool IsReplicationOnly(this RepositorySpecification specification)
        {
            if (specification == null)
            {
                throw new ArgumentNullException("specification");
            }

            bool result;
            // Case-insensitive parse; null, empty or unparsable text counts as not replication
            // only.
            return bool.TryParse(specification.IsReplicationOnly, out result) && result;
        }
    }
}
