using System;
using System.Runtime.Serialization;
using Cloud.DRaaS.Common.Contracts.ClientIdentification;

namespace Cloud.DRaaS.Common.Contracts.Storage
{
    [DataContract]
    public class CreateOrOpenWritableFileRequest
    {
        [DataMember]
        public string FileName { get; set; }

        [DataMember]
        public string UnderlyingFileName { get; set; }

        [DataMember]
        public ulong Capacity { get; set; }

        [DataMember]
        public ClientId ClientId { get; set; }

        [DataMember]
        public bool DeleteExisting { get; set; }

        [DataMember]
        public string EncryptionKeyId { get; set; }

        [DataMember]
        public string EncryptionKeyPassphrase { get; set; }

        [DataMember]
        public Guid FileHandleId { get; set; }

        [DataMember]
        public bool IsRetry { get; set; }
    }
}
