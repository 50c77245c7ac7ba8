/*
 * Mount request and a known subtype of FileSystemRequest. It names the volume image on a core, its
 * own Id, the encryption key passphrase and the mount type.
 */
using System;
using System.Runtime.Serialization;
using Cloud.Common.Contracts.Storage;

namespace Cloud.DRaaS.Common.Contracts.VFS.Requests
{
    [DataContract]
    public class MountFileSystemRequest : FileSystemRequest
    {
        [DataMember]
        public Guid Id { get; set; }

        [DataMember]
        public Guid CoreId { get; set; }

        [DataMember]
        public VolumeImageId VolumeImageId { get; set; }

        [DataMember]
        public string EncryptionKeyPassphrase { get; set; }

        [DataMember]
        public MountFileSystemType MountType { get; set; }
    }
}
