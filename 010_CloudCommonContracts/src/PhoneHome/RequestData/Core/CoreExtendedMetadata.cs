namespace Cloud.Common.Contracts.PhoneHome.RequestData.Core
{
    using System.Collections.Generic;
    using System.Runtime.Serialization;

    /// <summary>
    /// Optional core details; every member here may be missing or null.
    /// </summary>
    [DataContract]
    public class CoreExtendedMetadata
    {
        /// <summary>
        /// Gets or sets <see cref="RepositoriesMetadata"/>.
        /// </summary>
        [DataMember]
        public IEnumerable<RepositoryMetadata> RepositoriesMetadata { get; set; }

        /// <summary>
        /// Core job executions result.
        /// </summary>
        [DataMember]
        public IEnumerable<CoreJobExecutionResult> CoreJobExecutionResults { get; set; }

        /// <summary>
        /// Gets or sets <see cref="EncryptionKeyNumber"/>.
        /// </summary>
        [DataMember]
        public int? EncryptionKeyNumber { get; set; }
		
		/// <summary>
		/// Nullable so that "unknown" can be told apart from false.
		/// </summary>
		[DataMember]
        public bool? IsVirtualized { get; set; }

        [DataMember]
        public VirtualHostTypeDefinition? VirtualHostType { get; set; }
    }
}
