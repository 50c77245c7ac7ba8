using System.Runtime.Serialization;

namespace Cloud.DRaaS.Common.Contracts.Storage
{
    [DataContract]
    public class CreateBaseFromDifferentialRequest
    {
        [DataMember]
        public FileHandleId DifferentialFileHandleId { get; set; }

        [DataMember]
        public bool IsRetry { get; set; }
    }
}
