using System.Runtime.Serialization;
using Replay.Core.Contracts.DedupeVolumeManager;

namespace Replay.Core.Contracts.Repositories
{
    /// <summary>
    /// When EncryptionKeyId is null, EmitDefaultValue = false leaves it out of the output. A reader
    /// then gets null back.
    /// </summary>
    [DataContract(Name = "fileVersion", Namespace = "http://ralridor.com/management/api/2010/05")]
    public class FileVersionParameters
    {
        /// <summary>
        /// Get or sets the enable dedupe state.
        /// </summary>
        [DataMember(Name = "enableDedupe")]
        public bool EnableDedupe { get; set; }

        /// <summary>
        /// Get or sets the enable compression state.
        /// </summary>
        [DataMember(Name = "enableCompression")]
        public bool EnableCompression { get; set; }

        /// <summary>
        /// Get or sets the encryption key id.
        /// </summary>
        [DataMember(Name = "encryptionKeyId", EmitDefaultValue = false)]
        public string EncryptionKeyId { get; set; }

        /// <summary>
        /// Gets or sets total capacity of the source volume of the version of the repository.
        /// </summary>
        [DataMember(Name = "totalCapacity")]
        public ulong TotalCapacity { get; set; }

        /// <summary>
        /// Gets or sets size of the version of the repository.
        /// </summary>
        [DataMember(Name = "versionSize")]
        public ulong VersionSize { get; set; }

        /// <summary>
        /// Gets or sets the is synthetic flag.
        /// </summary>
        [DataMember(Name = "isSynthetic")]
        public bool IsSynthetic { get; set; }
    }
}
