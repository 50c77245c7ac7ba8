using System.Runtime.Serialization;

namespace Cloud.DRaaS.Common.Contracts.Storage
{
    [DataContract]
    public class FileHandleRetryRequest
    {
        [DataMember]
        public FileHandleId FileHandleId { get; set; }

        [DataMember]
        public bool IsRetry { get; set; }
    }
}
