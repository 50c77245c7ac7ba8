using System;
using System.IO;
using System.Runtime.Serialization;

namespace Replay.Core.Contracts.Repositories
{
	/// <summary>
	/// The Reference Storage Configuration Contract.
	/// </summary>
	[DataContract(Name = "referenceStorageConfiguration", Namespace = "http://ralridor.com/management/api/2010/05")]
	public class ReferenceStorageConfiguration
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="ReferenceStorageConfiguration"/> class.
		/// </summary>
		public ReferenceStorageConfiguration()
		{
			// FileStorageConfigurations has a private setter, so callers add to this collection
			// rather than replace it. Deserialization skips constructors and assigns the member
			// itself.
			FileStorageConfigurations= new FileStorageConfigurationCollection();
		}

		/// <summary>
		/// Gets or sets the File Storages root path.
		/// </summary>
		[DataMember(Name = "fileStoragePath")]
		public string FileStoragesPath { get; set; }

        /// <summary>
        /// Gets or sets the Location Mode (Disperse or Single Directory)
        /// </summary>
	    [DataMember(Name = "locationMode")]
	    public LocationMode LocationMode { get; set; }

	    /// <summary>
		/// Gets the file storage configuration list.
		/// </summary>
		[DataMember(Name = "fileStorageConfigurations")]
		public FileStorageConfigurationCollection FileStorageConfigurations { get; private set; }
		/// <summary>
		/// Gets or sets  <see cref="FileStorageAccessMode"/> .
		/// </summary>
        [DataMember(Name = "fileAccessMode")]
		public FileStorageAccessMode FileAccessMode { get; set; }

        /// <summary>
        /// Gets Default (current) storage configuration.
        /// </summary>
        public static ReferenceStorageConfiguration Default
        {
            get
            {
                // The nested Combine builds
                // CommonApplicationData\RalriDor\RepositoryMetaData\IntegrityCheckMetadta. Every
                // read of Default builds a new instance, so a caller can change it without
                // affecting other callers.
                string dataFileStoragePath = Path.Combine(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), @"RalriDor\RepositoryMetaData"), @"IntegrityCheckMetadta");

                return new ReferenceStorageConfiguration
                {
                    FileAccessMode = FileStorageAccessMode.MemoryMappedFile,
                    LocationMode = LocationMode.SingleDirectory,
                    FileStoragesPath = dataFileStoragePath
                };
            }
        }
	}
}
