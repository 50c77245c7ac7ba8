/*
 * FileSystemRequest subtype that opens a handle to a file by name. It carries an encryption key
 * id, a passphrase and a flag for using an already unlocked key.
 */
using System;
using System.Runtime.Serialization;

namespace Cloud.DRaaS.Common.Contracts.VFS.Requests
{
    [DataContract]
    public class OpenFileSystemHandleRequest : FileSystemRequest
    {
        [DataMember]
        public Guid Id { get; set; }

        [DataMember]
        public string FileName { get; set; }

        [DataMember]
        public string EncryptionKeyId { get; set; }

        [DataMember]
        public string EncryptionKeyPassphrase { get; set; }

        [DataMember]
        public bool UseUnlockedEncryptionKey { get; set; }
    }
}
