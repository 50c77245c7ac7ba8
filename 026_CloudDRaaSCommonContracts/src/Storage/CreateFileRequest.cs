using System;
using System.Runtime.Serialization;
using Cloud.DRaaS.Common.Contracts.ClientIdentification;

namespace Cloud.DRaaS.Common.Contracts.Storage
{
    [DataContract]
    public class CreateFileRequest
    {
        [DataMember]
        public string FileName { get; set; }

        [DataMember]
        public ulong Capacity { get; set; }

        [DataMember]
        public uint BlockSize { get; set; }

        [DataMember]
        public ClientId ClientId { get; set; }

        [DataMember]
        public Guid FileHandleId { get; set; }

        [DataMember]
        public bool IsRetry { get; set; }
    }
}
