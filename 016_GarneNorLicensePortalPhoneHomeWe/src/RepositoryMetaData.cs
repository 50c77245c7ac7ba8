using System.Runtime.Serialization;

namespace GarneNor.LicensePortal.PhoneHome.WebServices.DataContracts
{
    /// <summary>
    /// Represents a DTO used to sync information about Core repository persistent logs.
    /// </summary>
    [DataContract]
    public class RepositoryMetadata
    {
        /// <summary>
        /// Gets or sets the unique identifier of repository.
        /// </summary>
        [DataMember]
        public string Guid { get; set; }

        /// <summary>
        /// Gets or sets the type of repositories in specified location.
        /// </summary>
        [DataMember]
        public RepositoryTypeDefinition RepositoryType { get; set; }

        /// <summary>
        /// Gets or sets the type of repository's engine.
        /// </summary>
        [DataMember]
        public RepositoryType RepositoryEngineType { get; set; }

        /// <summary>
        /// Gets or sets used size.
        /// </summary>
        [DataMember]
        public long UsedSize { get; set; }

        /// <summary>
        /// Gets or sets the total size.
        /// </summary>
        [DataMember]
        public long TotalSize { get; set; }
    }
}
