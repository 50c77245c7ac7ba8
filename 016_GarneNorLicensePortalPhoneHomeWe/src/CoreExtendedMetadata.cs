using System.Collections.Generic;
using System.Runtime.Serialization;

namespace GarneNor.LicensePortal.PhoneHome.WebServices.DataContracts
{
    /// <summary>
    /// Represents an extended metadata used to fully identify a core.
    /// </summary>
    [DataContract]
    public class CoreExtendedMetadata
    {
        /// <summary>
        /// Gets or sets the repositories metadata.
        /// </summary>
        [DataMember]
        public IEnumerable<RepositoryMetadata> RepositoriesMetadata { get; set; }

        /// <summary>
        /// Gets or sets the metadata of core job execution.
        /// </summary>
        [DataMember]
        public IEnumerable<CoreJobExecutionResult> CoreJobExecutionResults { get; set; }

        /// <summary>
        /// Gets or sets a value indicating the encryption key number.
        /// </summary>
        [DataMember]
        public int? EncryptionKeyNumber { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether core is virtualized or not.
        /// </summary>
        [DataMember]
        public bool? IsVirtualized { get; set; }

        /// <summary>
        /// Gets or sets the type of virtual host.
        /// </summary>
        [DataMember]
        public VirtualHostTypeDefinition? VirtualHostType { get; set; }
    }
}
