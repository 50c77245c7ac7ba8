using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using Replay.Core.Contracts.Repositories.Caching;

namespace Replay.Core.Contracts.Repositories
{
	/// <summary>
	/// The Repository Configuration Contract
	/// </summary>
	[Serializable]
    [DataContract(Name = "repositoryConfiguration", Namespace = "http://ralridor.com/management/api/2010/05")]
	public class RepositoryConfiguration
	{
	    /// <summary>
        /// Initializes a new instance of the <see cref="RepositoryConfiguration"/> class.
	    /// </summary>
        public RepositoryConfiguration()
        {
            // Nested configurations start non-null so callers can use them at once. Deserialized
            // values replace them.
            Specification = new RepositorySpecification();
            FileConfigurations = new List<RepositoryFileConfiguration>();
            FileSystemCacheConfiguration = new FileSystemCacheConfiguration();
            // Frequency of checking whether repository locations exist.
            VerifyRepositoryLocationsInterval = new TimeSpan(0, 1, 0);
        }

	    /// <summary>
		/// Gets or sets the repository GUID id.
		/// </summary>
		[DataMember(Name = "id")]
		public Guid Id { get; set; }

		/// <summary>
		/// Gets or sets the repository volume id.
		/// </summary>
		[DataMember(Name = "volumeId")]
		public byte VolumeId { get; set; }

		/// <summary>
		/// Gets or sets the repository specification.
		/// </summary>
		[DataMember(Name = "specification")]
		public RepositorySpecification Specification { get; set; }

		/// <summary>
		/// Gets or sets the repository file collection.
		/// </summary>
		[DataMember(Name = "fileConfigurations")]
		public List<RepositoryFileConfiguration> FileConfigurations { get; set; }

		/// <summary>
		/// Gets or sets the repository root RpfsFile Id.
		/// </summary>
		[DataMember(Name = "rootRpfsFileId")]
		public UInt64 RootRpfsFileId { get; set; }

		/// <summary>
		/// Gets or sets the File System Cache configuration.
		/// </summary>
		[DataMember(Name = "fileSystemCacheConfiguration")]
		public FileSystemCacheConfiguration FileSystemCacheConfiguration { get; set; }

        /// <summary>
        /// Gets or sets the repository locations checking frequency.
        /// </summary>
        [DataMember(Name = "verifyRepositoryLocationsInterval")]
        public TimeSpan VerifyRepositoryLocationsInterval { get; set; }

        /// <summary>
        /// Gets or sets a value indicating repository integrity check state.
        /// </summary>
        [DataMember(Name = "repositoryCheckState")]
        public RepositoryCheckState RepositoryCheckState { get; set; }

        /// <summary>
        /// Gets or sets a value indicating repository status.
        /// </summary>
        [DataMember(Name = "repositoryStatus")]
        public RepositoryStatus RepositoryStatus { get; set; }

        /// <summary>
        /// Gets or sets a value indicating FileSpecifications paths validity.
        /// </summary>
        [DataMember(Name = "FileSpecificationsPathValid")]
        public bool FileSpecificationsPathValid { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether the repository is frozen.
        /// </summary>
        [DataMember(Name = "IsFrozen")]
        public bool IsFrozen { get; set; }


	    /// <summary>
        /// Gets or sets the nas storage configuration information.
        /// </summary>
	    [DataMember(Name = "nasStorageConfiguration")]
	    public NasStorageConfiguration StorageConfiguration { get; set; }

	    /// <summary>
	    /// Gets or sets a value indicating whether the repository is located on NAS.
	    /// </summary>
	    [DataMember(Name = "isNas")]
	    public bool IsNas { get; set; }
	}
}
