using System.Runtime.Serialization;

namespace Cloud.DRaaS.Common.Contracts.Storage
{
    [DataContract]
    public class FileHandleInfo
    {
        [DataMember]
        public FileHandleId FileHandleId { get; set; }

        [DataMember]
        public FileHandleTypeInfo FileHandleType { get; set; }
    }
}
