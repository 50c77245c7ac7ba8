/*
 * Id-addressed open request for a volume image on a core. Unlike the handle requests it does not
 * derive from FileSystemRequest, and it names its passphrase EncryptedKeyPassphrase.
 */
using System;
using System.Runtime.Serialization;
using Cloud.Common.Contracts.Storage;

namespace Cloud.DRaaS.Common.Contracts.VFS.Requests
{
    [DataContract]
    public class OpenFileSystemRequest
    {
        [DataMember]
        public Guid CoreId { get; set; }

        [DataMember]
        public VolumeImageId VolumeImageId { get; set; }

        [DataMember]
        public string EncryptedKeyPassphrase { get; set; }

        [DataMember]
        public bool UseUnlockedEncryptionKey { get; set; }
    }
}
