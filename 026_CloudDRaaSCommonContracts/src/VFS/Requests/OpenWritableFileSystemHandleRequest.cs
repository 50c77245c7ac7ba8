/*
 * FileSystemRequest subtype for a writable handle to a file by name, with a Create flag and an
 * encryption key id and passphrase.
 */
using System.Runtime.Serialization;

namespace Cloud.DRaaS.Common.Contracts.VFS.Requests
{
    [DataContract]
    public class OpenWritableFileSystemHandleRequest : FileSystemRequest
    {
        [DataMember]
        public string FileName { get; set; }

        [DataMember]
        public bool Create { get; set; }

        [DataMember]
        public string EncryptionKeyId { get; set; }

        [DataMember]
        public string EncryptionKeyPassphrase { get; set; }
    }
}
