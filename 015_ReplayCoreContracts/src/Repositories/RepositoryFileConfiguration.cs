using System;
using System.Runtime.Serialization;
using Replay.Common.Contracts.Metadata;
using Replay.Core.Contracts.CoreConfigurationBackupRestore;

namespace Replay.Core.Contracts.Repositories
{
	/// <summary>
	/// The Repository File Configuration Contract
	/// </summary>
	[Serializable]
    [DataContract(Name = "repositoryFileConfiguration", Namespace = "http://ralridor.com/management/api/2010/05")]
	public class RepositoryFileConfiguration
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="RepositoryFileConfiguration"/> class.
		/// </summary>
		public RepositoryFileConfiguration()
		{
			Specification = new RepositoryFileSpecification();
        }

        /// <summary>
        /// Gets or sets the File System device id of the repository data path.
        /// </summary>
        [DataMember(Name = "fileSystemDeviceId")]
        public UInt16 FileSystemDeviceId { get; set; }

        /// <summary>
        /// Gets or sets the repository file configuration id.
        /// </summary>
        [DataMember(Name = "id")]
        public Guid Id { get; set; }

	    /// <summary>
	    /// Gets or sets the repository file specification.
	    /// </summary>
	    [DataMember(Name = "specification")]
	    public RepositoryFileSpecification Specification { get; set; }

        /// <summary>
        /// The two validity flags default to false until they are set.
        /// </summary>
        [DataMember(Name = "isDataPathValid")]
        public bool IsDataPathValid { get; set; }

        [DataMember(Name = "isMetadataPathValid")]
        public bool IsMetadataPathValid { get; set; }

        /// <summary>
        /// Data selects DataPath, and every other directory type selects MetadataPath. Credentials
        /// are always created, even when the specification has none. A null repository throws.
        /// </summary>
        public RepositoryDirectory GetRepositoryDirectory(RepositoryDirectoryType directoryType, RepositoryConfigurationInternal repository)
        {
            return new RepositoryDirectory
            {
                RepositoryGuid = repository.RepositoryId,
                FileConfigurationId = Id,
                PathType = directoryType,
                Path = directoryType == RepositoryDirectoryType.Data
                               ? Specification.DataPath
                               : Specification.MetadataPath,
                NetworkCredentials = new BaseCredentials
                {
                    UserName = Specification.NetworkUserName,
                    PasswordDecrypted = Specification.NetworkPassword,
                    CredentialsAccountId = Specification.NetworkCredentialsAccountId
                }
            };
        }
    }
}
