namespace Cloud.Common.Contracts.PhoneHome.RequestData.Core
{
    using System.Runtime.Serialization;

    /// <summary>
    /// One repository's size report.
    /// </summary>
    [DataContract]
    public class RepositoryMetadata
    {
        /// <summary>
        /// Gets or sets <see cref="Guid"/>.
        /// </summary>
        [DataMember]
        public string Guid { get; set; }

        /// <summary>
        /// Gets or sets <see cref="RepositoryType"/>.
        /// </summary>
        [DataMember]
        public RepositoryTypeDefinition RepositoryType { get; set; }

		/// <summary>
        /// Gets or sets <see cref="RepositoryEngineType"/>.
        /// </summary>
        [DataMember]
        public RepositoryType RepositoryEngineType { get; set; }

        /// <summary>
        /// Gets or sets <see cref="UsedSize"/>.
        /// </summary>
        [DataMember]
        public long UsedSize { get; set; }

        /// <summary>
        /// Gets or sets <see cref="TotalSize"/>.
        /// </summary>
        [DataMember]
        public long TotalSize { get; set; }
    }
}
