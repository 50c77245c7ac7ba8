/*
 * Result of a file system check. It holds separate flags for the type, file table, attribute and
 * deep checks, plus a progress value.
 */
using System.Runtime.Serialization;

namespace Cloud.DRaaS.Common.Contracts.VFS
{
    [DataContract]
    public class FileSystemCheckResult
    {
        [DataMember]
        public bool FileSystemTypeIsValid { get; set; }

        [DataMember]
        public bool FileTableIsValid { get; set; }

        [DataMember]
        public bool FileAttributesIsValid { get; set; }

        [DataMember]
        public bool DeepCheckSucceeded { get; set; }

        /// <summary>
        /// Stored as a byte, so the value is limited to 0 to 255.
        /// </summary>
        [DataMember]
        public byte ProgressPercentage { get; set; }
    }
}
