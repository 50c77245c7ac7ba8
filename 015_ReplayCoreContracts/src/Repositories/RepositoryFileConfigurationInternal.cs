using System;
using System.Runtime.Serialization;
using Replay.Core.Contracts.DedupeVolumeManager;
using Replay.Core.Contracts.CoreConfigurationBackupRestore;
using Replay.Common.Contracts.Metadata;

namespace Replay.Core.Contracts.Repositories
{
	/// <summary>
	/// The Repository File Configuration Internal object contract implementation.
	/// </summary>
	[DataContract(Name = "repositoryFileConfigurationInternal", Namespace = "http://ralridor.com/management/api/2010/05")]
	public class RepositoryFileConfigurationInternal
	{
		private readonly RepositoryFileConfiguration _repositoryFileConfiguration;

		/// <summary>
		/// Initializes a new instance of the <see cref="RepositoryFileConfigurationInternal"/> class.
		/// </summary>
		/// <param name="repositoryFileConfiguration">Repository file configuration object.</param>
        public RepositoryFileConfigurationInternal(RepositoryFileConfiguration repositoryFileConfiguration)
		{
			_repositoryFileConfiguration = repositoryFileConfiguration;
		    // Nothing is read from the argument before this check, so a null argument always fails
		    // with ArgumentNullException.
		    if (_repositoryFileConfiguration == null)
		    {
                throw new ArgumentNullException("repositoryFileConfiguration");
		    }
            Id = _repositoryFileConfiguration.Id;
		    FileSystemDeviceId = _repositoryFileConfiguration.FileSystemDeviceId;

		    // A null Specification throws NullReferenceException on the next line.
		    RepositoryFileSpecification repositoryFileSpecification = _repositoryFileConfiguration.Specification;

			DataPath = repositoryFileSpecification.DataPath;
			MetadataPath = repositoryFileSpecification.MetadataPath;
			Size = repositoryFileSpecification.Size;
		    BytesPerSector = repositoryFileSpecification.BytesPerSector;
		    AverageBytesPerRecord = repositoryFileSpecification.AverageBytesPerRecord;
		    WriteCachingPolicy = repositoryFileSpecification.WriteCachingPolicy;
            CreateOnCifs = repositoryFileSpecification.CreateOnCifs;
		} 

		/// <summary>
		/// Gets or sets the repository file configuration id.
		/// </summary>
		[DataMember(Name = "id", Order=1)]
		public Guid Id { get; set; }

        /// <summary>
		/// Gets the File System device id of the repository data path.
		/// </summary>
		[DataMember(Name = "fileSystemDeviceId", Order=2)]
		public UInt16 FileSystemDeviceId { get; private set; }

        /// <summary>
        /// Gets the data path
        /// </summary>
		[DataMember(Name = "dataPath", Order=3)]
		public string DataPath { get; private set; }

        /// <summary>
        /// Gets the meta data path.
        /// </summary>
		[DataMember(Name = "metadataPath", Order=4)]
		public string MetadataPath { get; private set; }

        /// <summary>
        /// Gets or sets the network user name.
        /// </summary>
		[DataMember(Name = "user", Order=5)]
        [Obsolete("No usages")]
		public string NetworkUserName { get; set; }

		/// <summary>
        /// Gets or sets the maximum repository size.
        /// </summary>
		[DataMember(Name = "size", Order=6)]
		public UInt64 Size { get; set; }

        /// <summary>
        /// Gets or sets the size of a sector in bytes.
        /// </summary>
		[DataMember(Name = "bytesPerSector", Order=7)]
		public UInt32 BytesPerSector { get; set; }

        /// <summary>
        /// Gets or sets the average record size in bytes.
        /// </summary>
    	[DataMember(Name = "averageBytesPerRecord", Order=8)]
		public UInt32 AverageBytesPerRecord { get; set; }

        /// <summary>
        /// Gets the write caching policy.
        /// </summary>
		[DataMember(Name = "writeCachingPolicy", Order=9)]
		public WriteCachingPolicy WriteCachingPolicy { get; private set; }

        /// <summary>
        /// Gets a value indicating whether the file needs to be created on cifs.
        /// </summary>
		[DataMember(Name = "createOnCifs", Order=10)]
		public bool CreateOnCifs { get; private set; }

        /// <summary>
        /// This rebuilds a specification from the copied values. The obsolete NetworkUserName
        /// property of this class is never carried over. A null configurationSourceDirectory
        /// throws.
        /// </summary>
        public RepositoryFileSpecification CreateRepositoryFileSpecification(RepositoryDirectory configurationSourceDirectory)
        {
            var repositoryFileSpecification = new RepositoryFileSpecification()
                                              {
                                                  AverageBytesPerRecord = AverageBytesPerRecord,
                                                  BytesPerSector = BytesPerSector,
                                                  CreateOnCifs = CreateOnCifs,
                                                  DataPath = DataPath,
                                                  MetadataPath = MetadataPath,
                                                  Size = Size,
                                                  WriteCachingPolicy = WriteCachingPolicy
                                              };
            // Credentials are copied only when the source directory is a UNC path and the new
            // specification is a network one. Otherwise the three credential fields keep their
            // defaults. Inside this branch, a null NetworkCredentials throws.
            if (configurationSourceDirectory.IsUncPath && repositoryFileSpecification.IsNetworkSpecification)
            {
                repositoryFileSpecification.NetworkUserName = configurationSourceDirectory.NetworkCredentials.UserName;
                repositoryFileSpecification.NetworkPassword = configurationSourceDirectory.NetworkCredentials.PasswordDecrypted;
                repositoryFileSpecification.NetworkCredentialsAccountId = configurationSourceDirectory.NetworkCredentials.CredentialsAccountId;
            }

            return repositoryFileSpecification;
        }
	}
}
