using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.Linq;

namespace Replay.Core.Contracts.Repositories
{
	/// <summary>
	/// The Repository Configuration Internal object contract implementation.
	/// </summary>
	[Serializable]
	[DataContract(Name = "repositoryConfigurationInternal", Namespace = "http://ralridor.com/management/api/2010/05")]
	public class RepositoryConfigurationInternal
	{
		/// <summary>
		/// The source object is kept only as a reference. It has no DataMember, so it is not
		/// serialized.
		/// </summary>
		private readonly RepositoryConfiguration _repositoryConfiguration;

		/// <summary>
		/// Initializes a new instance of the <see cref="RepositoryConfigurationInternal"/> class.
		/// </summary>
		/// <param name="repositoryConfiguration">Repository configuration object.</param>
		public RepositoryConfigurationInternal(RepositoryConfiguration repositoryConfiguration)
		{
			_repositoryConfiguration = repositoryConfiguration;

			// A null repositoryConfiguration throws NullReferenceException here.
			RepositoryId = _repositoryConfiguration.Id;
            VolumeId = _repositoryConfiguration.VolumeId;

			Specification = _repositoryConfiguration.Specification;
			RootRpfsFileId = _repositoryConfiguration.RootRpfsFileId;

			// The capacity counts null entries as well. Nulls are skipped below, so
			// RepositoryFiles can hold fewer items than FileConfigurations, for example 2 of 3.
			RepositoryFiles = new List<RepositoryFileConfigurationInternal>(_repositoryConfiguration.FileConfigurations.Count);

			foreach (var repositoryFileConfiguration in _repositoryConfiguration.FileConfigurations.Where(repositoryFileConfiguration => repositoryFileConfiguration != null))
			{
				RepositoryFiles.Add(new RepositoryFileConfigurationInternal(repositoryFileConfiguration));
			}

		    IsNas = repositoryConfiguration.IsNas;
            // StorageConfiguration is the same instance as the source's, so changes to it are
            // visible through both objects.
            StorageConfiguration = repositoryConfiguration.StorageConfiguration;
		}   

		/// <summary>
		/// Gets the repository GUID id.
		/// </summary>
		[DataMember(Name = "repositoryId", Order=1)]
		public Guid RepositoryId { get; private set; }

		/// <summary>
		/// Gets the volume id.
		/// </summary>
		[DataMember(Name = "volumeId", Order=2)]
		public byte VolumeId { get; private set; }

		/// <summary>
		/// Gets the root of the RPFS file system storage id.
		/// </summary>
		[DataMember(Name = "rootRpfsFileId", Order = 3)]
		public UInt64 RootRpfsFileId { get; private set; }

		/// <summary>
		/// Gets the repository specification.
		/// </summary>
		[DataMember(Name = "repositorySpecification", Order = 4)]
		public RepositorySpecification Specification { get; private set; }

		/// <summary>
		/// Gets the repository file collection.
		/// </summary>
		[DataMember(Name = "repositoryFiles", Order = 5)]
		public ICollection<RepositoryFileConfigurationInternal> RepositoryFiles { get; private set; }

	    /// <summary>
	    /// Gets a value indicating whether the repository is located on NAS.
	    /// </summary>
	    [DataMember(Name = "isNas", Order = 6)]
	    public bool IsNas { get; private set; }

	    /// <summary>
        /// Gets the nas storage configuration information.
        /// </summary>
        [DataMember(Name = "storageConfiguration", Order = 7)]
	    public NasStorageConfiguration StorageConfiguration { get; private set; }
	}
}
