using System.Runtime.Serialization;
using Cloud.DRaaS.Common.Contracts.ClientIdentification;

namespace Cloud.DRaaS.Common.Contracts.Storage
{
    [DataContract]
    public class KeepAliveRequest
    {
        [DataMember]
        public FileHandleId FileHandleId { get; set; }

        [DataMember]
        public ClientId ClientId { get; set; }
    }
}
